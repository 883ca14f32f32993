/*
 * Builds the batch post cash listing for one batch. Each constructor records the batch and the
 * mode. The first constructor lists pending payments or adjustments that are not yet applied. The
 * second reprints an applied batch. CustomizeReport then chooses a title and sets the report
 * parameters. It queries either BATCH_POST or the applied DM01P payment rows into a DataSet whose
 * table is named BATCH_POST, and hands that DataSet to the report. If the query finds nothing, it
 * shows a message and returns false.
 */
using System;
using System.Linq;
using CrystalDecisions.Windows.Forms;
using System.Windows.Forms;
using System.Drawing.Printing;
using TxObjects;
using MelveZo.MessageDialogs;
using System.Data;
using TxReport.ReportBase;

namespace TxReport.ReportBatchPostCash
{
    public class Report_BatchPostCash : TxReport.ReportBase.TxReport
    {
        DateTime dtPostingDate;
        string strBatchNumber;
        bool bReceipts;
        bool bApplied;
        /// <summary>
        /// Starts at -1, but both constructors overwrite it, so the query always uses a batch id
        /// supplied by the caller.
        /// </summary>
        int iBatch = -1;

        /// <summary>
        /// Unapplied mode: bApplied stays false. Receipts true lists payment rows (POST_TYPE 'P')
        /// and false lists adjustment rows ('A'). dtDate becomes the printed posting date.
        /// </summary>
        public Report_BatchPostCash(int BatchId, DateTime dtDate, string batchNumber, bool Receipts)
        {
            bReceipts = Receipts;
            CrystalReport = new CrystalReport_BatchPostCash();
            ReportDataSet = new Dataset_BatchPostCash();
            ReportFileName = "CrystalReport_BatchPostCash.rpt";
            bDefaultReport = CustReport.bDefault_ReportBatchPostCash;
            TopMargin = 500;
            dtPostingDate = dtDate;
            strBatchNumber = "Batch Number: " + batchNumber;
            iBatch = BatchId;
            ReportOrientation = TxReportOrientation.Portrait;
        }
        /// <summary>
        /// Reprint mode for an applied batch. No posting date is passed, so CustomizeReport reads
        /// it from the first returned row instead. The one integer serves as both the printed batch
        /// label and the DM01P_BATCH key.
        /// </summary>
        public Report_BatchPostCash(int batchNumber)
        {
            bReceipts = true;
            bApplied = true;
            CrystalReport = new CrystalReport_BatchPostCash();
            ReportDataSet = new Dataset_BatchPostCash();
            ReportFileName = "CrystalReport_BatchPostCash.rpt";
            bDefaultReport = CustReport.bDefault_ReportBatchPostCash;
            TopMargin = 500;
            strBatchNumber = "Batch Number: " + batchNumber.ToString();
            iBatch = batchNumber;
            ReportOrientation = TxReportOrientation.Portrait;
        }

        public override bool CustomizeReport()
        {
            string userField = MelveZo.User.strUserId + " " + System.DateTime.Today.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();
            string Title = "";
            // Receipts plus applied gives the reprint title, receipts alone gives the cash
            // listing, and anything else gives the adjustments listing. The reprint constructor
            // always sets both flags, so it always gets the reprint title.
            if (bReceipts)
            {
                if (bApplied)
                {
                    Title = "Reprint Batch Post Cash Listing";
                }
                else
                {
                    Title = "Batch Post Cash Listing";
                }
            }
            else
            {
                Title = "Batch Post Adjustments Listing";
            }
            bool bShowSite = false;
            // The site column is shown only when the company type code begins with "1".
            if (MelveZo.User.sCompanyType.Substring(0, 1) == "1")
            {
                bShowSite = true;
            }

            SetDiscreteParameterValue("companyName", new TxObjects.TxCompany(true).Name);
            // "user id" parameter sent to report
            SetDiscreteParameterValue("userIdField", userField);
            SetDiscreteParameterValue("batchNumber", strBatchNumber);
            SetDiscreteParameterValue("ShowSite", bShowSite);
            SetDiscreteParameterValue("title", Title);

            DataSet dsData = new DataSet();
            string strSQL = "";

            if (bApplied == false)
            {
                // NAME is "customer - name" when CM03_BILLTO is 1 or 2. Otherwise it is "customer
                // - site - site name", falling back to the customer name when no CM04 row matches.
                // Rows whose POST_CHEK is '~' are left out. The outer joins keep posts that have
                // no customer or currency row.
                strSQL = "SELECT BATCH_POST.*, CASE WHEN CM03_BILLTO = 1 THEN CAST(POST_CUST as varchar(6)) + ' - ' + CM03_NAME ELSE CASE WHEN CM03_BILLTO = 2 THEN CAST(POST_CUST as varchar(6)) + ' - ' + CM03_NAME ELSE CAST(POST_CUST as varchar(6)) + ' - ' + CAST(POST_SITE as varchar(4)) + ' - ' + ISNULL(A.CM04_NAME, CM03_NAME) END END AS NAME, CD08_DESC as CURRENCY FROM BATCH_POST LEFT OUTER JOIN CM03 ON POST_CUST = CM03_CUST LEFT OUTER JOIN CM04 A ON POST_CUST = A.CM04_CUST AND POST_SITE = A.CM04_SITE LEFT OUTER JOIN CD08 ON POST_CURR = CD08_CODE WHERE POST_LINK = '" + iBatch + "' AND POST_CHEK <> '~'";

                if (bReceipts)
                {
                    strSQL += " AND POST_TYPE = 'P'";
                }
                else
                {
                    strSQL += " AND POST_TYPE = 'A'";
                }
            }
            else
            {
                // Applied rows are aliased to the BATCH_POST column names so the same report
                // layout binds to them, with POST_ID and POST_TERMID left null. Currency comes
                // from the customer when DM01_SITE is 0 and from the site otherwise.
                strSQL = "SELECT NULL AS POST_ID, NULL AS POST_TERMID, DM01_CUST AS POST_CUST, DM01_SITE AS POST_SITE, DM01_SSIT AS POST_SSIT, DM01P_REFN AS POST_CHEK, DM01_INVC AS POST_INVC, DM01p_AMNT AS POST_AMNT, CASE WHEN CM03_BILLTO = 1 THEN CAST(DM01_CUST as varchar(6)) + ' - ' + CM03_NAME ELSE CASE WHEN CM03_BILLTO = 2 THEN CAST(DM01_CUST as varchar(6)) + ' - ' + CM03_NAME ELSE CAST(DM01_CUST as varchar(6)) + ' - ' + CAST(DM01_SITE as varchar(4)) + ' - ' + A.CM04_NAME END END AS NAME, CASE WHEN DM01_SITE = 0 THEN C.CD08_DESC ELSE D.CD08_DESC END as CURRENCY, dm01p_date FROM DM01P LEFT OUTER JOIN DM01 ON DM01_ID = DM01P_LINK LEFT OUTER JOIN CM03 ON DM01_CUST = CM03_CUST LEFT OUTER JOIN CM04 A ON DM01_CUST = A.CM04_CUST AND DM01_SITE = A.CM04_SITE LEFT OUTER JOIN CD08 C ON CM03_CURR = C.CD08_CODE LEFT OUTER JOIN CD08 D ON A.CM04_CURR = D.CD08_CODE WHERE DM01P_BATCH = " + iBatch;
            }

            dsData = dbCompany.GetDataSet(strSQL, "BATCH_POST");

            // On no rows, the method returns before postingDate and Record Count are set and
            // before ReportDataSet is replaced.
            if (dsData.Tables[0].Rows.Count == 0)
            {
                TxMessageDialog.Show("No Records Found.", "Batch Cash Report");
                return false;
            }

            if (bApplied)
            {
                // In reprint mode, the date comes from dm01p_date on the first row of the default
                // view.
                SetDiscreteParameterValue("postingDate", "Posting Date: " + ((DateTime)dsData.Tables[0].DefaultView[0]["dm01p_date"]).ToString("MMMM dd, yyyy"));
            }
            else
            {
                SetDiscreteParameterValue("postingDate", "Posting Date: " + dtPostingDate.ToString("MMMM dd, yyyy"));
            }
            SetDiscreteParameterValue("Record Count", dsData.Tables[0].Rows.Count);

            // Replaces the empty typed dataset assigned in the constructor with the queried data.
            ReportDataSet = dsData;
            return true;
        }
    }
}
