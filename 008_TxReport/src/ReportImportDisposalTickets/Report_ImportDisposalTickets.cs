/*
 * Prints a disposal-ticket import report and keeps a history of each import in table IT01. The
 * first constructor takes the imported tickets as a dataset and can write every row to IT01 at
 * once. The second takes only a batch number; CustomizeReport then reloads that batch from IT01
 * under column aliases that match the dataset's ImportTickets table and marks the print as a
 * reprint. Either way, CustomizeReport hands the rows to the report as its data set, so it must
 * run after construction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using TxObjects;

namespace TxReport.ReportImportDisposalTickets
{
    public class Report_ImportDisposalTickets : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Rows the report prints: either the caller's dataset or the batch read back from IT01 on
        /// a reprint.
        /// </summary>
        System.Data.DataSet _dsTickets;
        /// <summary>
        /// Stays -1 unless the batch constructor sets it, and CustomizeReport treats only values
        /// above zero as a reprint.
        /// </summary>
        private int _iBatchNumb = -1;
        
        /// <summary>
        /// When insertToDB is true the rows are stored at once. The bool from insertHistoryRecord
        /// is not kept, so a failed insert does not stop the report from being built.
        /// </summary>
        public Report_ImportDisposalTickets(Dataset_ImportDisposalTickets dsTickets, bool insertToDB)
        {
            CrystalReport = new TxReport.ReportImportDisposalTickets.CrystalReport_ImportDisposalTickets();
            ReportFileName = "CrystalReport_ImportDisposalTickets.rpt";
            bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportPrintUserList;
            TopMargin = 500;
            BottomMargin = 0;
            ReportOrientation = TxReport.ReportBase.TxReportOrientation.Portrait;

            _dsTickets = dsTickets;

            if (insertToDB)
            {
                insertHistoryRecord();
            }
        }

        /// <summary>
        /// With a batchNum of 0 or below, CustomizeReport runs no query and _dsTickets stays null,
        /// so ReportDataSet ends up null.
        /// </summary>
        public Report_ImportDisposalTickets(int batchNum)
        {
            CrystalReport = new TxReport.ReportImportDisposalTickets.CrystalReport_ImportDisposalTickets();
            ReportFileName = "CrystalReport_ImportDisposalTickets.rpt";
            bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportPrintUserList;
            TopMargin = 500;
            BottomMargin = 0;
            ReportOrientation = TxReport.ReportBase.TxReportOrientation.Portrait;

            _iBatchNumb = batchNum;
        }
        //////////////////////////////////////////////////////
        public override bool CustomizeReport()
        {
            SetDiscreteParameterValue("Company", (new TxCompany(true)).Name.Trim());
            SetDiscreteParameterValue("User", MelveZo.User.strUserId);
            SetDiscreteParameterValue("Reprint", false);

            if (_iBatchNumb > 0)
            {
                SetDiscreteParameterValue("Reprint", true);

                // Each alias renames an IT01 column back to the dataset column that
                // insertHistoryRecord reads, apart from letter case, for example IT01_DQTY AS
                // DISPOSALQTY for DisposalQty.
                string strSQL = " SELECT\r\nIT01_CUST AS CUSTOMER, IT01_SITE AS SITE, IT01_SERV AS SERVICE, IT01_DQTY AS DISPOSALQTY, \r\nIT01_DAMT AS DISPOSALAMT, IT01_BQTY AS BILLINGQTY, IT01_BAMT AS BILLINGAMT, IT01_DATE AS [DATE],\r\nIT01_ROUT AS ROUTE, IT01_NUMB AS NUMBER, IT01_REJECTREASON AS REJECTIONREASON, \r\nIT01_REJECTED AS REJECTED, IT01_SITENAME AS SITENAME, IT01_SERVTYPE AS SERVICETYPE, IT01_SERVSIZE AS SERVICESIZE, \r\nIT01_HASCAP AS HASCAP, IT01_CAPTYPE AS CAPTYPE, IT01_CAPAMNT AS CAPAMOUNT, IT01_CAPLIFTS AS CAPLIFTS, \r\nIT01_CAPUOM AS CAPUOM, IT01_COMP AS COMPANY, IT01_TIMEIN AS TIMEIN, IT01_TIMEOUT AS TIMEOUT, \r\nIT01_LEED AS LEED, IT01_USER AS [USER], IT01_BATCHNUM AS BATCHNUM, IT01_BATCHTIME AS BATCHTIME\r\nFROM IT01\r\nWHERE IT01_BATCHNUM =" + _iBatchNumb.ToString();
                _dsTickets = dbCompany.GetDataSet(strSQL, "ImportTickets");
                
            }

            ReportDataSet = _dsTickets;
            return true;
        }

        /// <summary>
        /// Builds one string holding an INSERT per ticket row and runs it in a single call, so two
        /// rows give two INSERT statements back to back. Returns false if a value fails to convert,
        /// before anything is sent, or if the execution throws. An empty table sends nothing and
        /// returns true.
        /// </summary>
        private bool insertHistoryRecord()
        {
            string strSQL = "";

            try
            {
                foreach (DataRow row in _dsTickets.Tables["ImportTickets"].Rows)
                {
           // Text values double their single quotes. The three flag columns treat DBNull as false
           // and write bool.GetHashCode, which is 1 for true and 0 for false. Every insert also
           // gets the user and a DateTime.Now stamp taken for that row.
           strSQL += " INSERT INTO dbo.IT01( \r\nIT01_CUST, IT01_SITE, IT01_SERV, IT01_DQTY, IT01_DAMT, IT01_BQTY, IT01_BAMT, IT01_DATE,\r\nIT01_ROUT, IT01_NUMB, IT01_REJECTREASON, IT01_REJECTED, IT01_SITENAME, IT01_SERVTYPE, IT01_SERVSIZE, IT01_HASCAP,\r\nIT01_CAPTYPE, IT01_CAPAMNT, IT01_CAPLIFTS, IT01_CAPUOM, IT01_COMP, IT01_TIMEIN, IT01_TIMEOUT, IT01_LEED,\r\nIT01_USER, IT01_BATCHNUM, IT01_BATCHTIME)\r\nValues (" + SqlNumber(row["Customer"]) + "," + SqlNumber(row["Site"]) + "," + SqlNumber(row["Service"]) + "," + SqlNumber(row["DisposalQty"]) + "," + SqlNumber(row["DisposalAmt"]) + "," + SqlNumber(row["BillingQty"]) + "," + SqlNumber(row["BillingAmt"]) + ",'" + row["Date"].ToString().Replace("'", "''") + "'," + SqlNumber(row["Route"]) + ",'" + row["Number"].ToString().Replace("'", "''") + "','" + row["RejectionReason"].ToString().Replace("'", "''") + "'," + Convert.ToBoolean((row["Rejected"] == System.DBNull.Value) ? false : row["Rejected"]).GetHashCode().ToString() + ",'" + row["SiteName"].ToString().Replace("'", "''") + "','" + row["ServiceType"].ToString().Replace("'", "''") + "'," + SqlNumber(row["ServiceSize"]) + "," + Convert.ToBoolean((row["HasCap"] == System.DBNull.Value) ? false : row["HasCap"]).GetHashCode().ToString() + "," + SqlNumber(row["CapType"]) + "," + SqlNumber(row["CapAmount"]) + "," + SqlNumber(row["CapLifts"]) + ",'" + row["CapUOM"].ToString().Replace("'", "''") + "','" + row["Company"].ToString().Replace("'", "''") + "','" + row["TimeIn"].ToString().Replace("'", "''") + "','" + row["TimeOut"].ToString().Replace("'", "''") + "'," + Convert.ToBoolean((row["Leed"] == System.DBNull.Value) ? false : row["Leed"]).GetHashCode().ToString() + ",'" + Convert.ToString(MelveZo.User.strUserId).Replace("'", "''") + "'," + SqlNumber(row["BatchNum"]) + ",'" + DateTime.Now.ToString() + "')";
                }
            }
            catch (FormatException)
            {
                // A FormatException from SqlNumber or Convert.ToBoolean drops the whole batch, so
                // no row of it is written.
                return false;
            }

            if (strSQL.Length > 0)
            {
                try
                {
                    dbCompany.ExcuteSqlNonQuery(strSQL);
                }
                catch
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Renders a value as an invariant-culture decimal literal, so 12.5 stays "12.5" rather
        /// than "12,5"; null, DBNull or blank text becomes NULL, other unparsable text throws FormatException.
        /// </summary>
        private static string SqlNumber(object value)
        {
            decimal number;
            if (string.IsNullOrWhiteSpace(Convert.ToString(value, CultureInfo.InvariantCulture)))
            {
                return "NULL";
            }
            // NumberStyles.Float accepts a sign, a decimal point and an exponent but no group
            // separators, so 1e3 gives 1000 while 1,000 throws.
            if (!decimal.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                throw new FormatException();
            }
            return number.ToString(CultureInfo.InvariantCulture);
        }
    }
}
