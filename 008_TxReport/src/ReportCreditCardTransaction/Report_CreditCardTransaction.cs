/*
 * Builds the credit card transaction report. A constructor stores the filter values and sets up
 * the Crystal report, its dataset, the file name and the landscape layout. CustomizeReport runs
 * the query that GenerateSQL builds from those fields against the company database. It masks each
 * card number, fills the combined customer and site columns, and copies the rows into a fresh
 * dataset. Finally it passes the filters to the report as parameters.
 */
using TxReport.ReportBase;
using MelveZo;
using TxObjects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace TxReport.ReportCreditCardTransaction
{
    /// <summary>
    /// A class that creates and prints a credit card summary report.
    /// </summary>
    public class Report_CreditCardTransaction : TxReport.ReportBase.TxReport
    {
        private DateTime _startDate;
        private DateTime _endDate;
        private string _creditCardNumber;
        private string _creditCardTypeCode;
        private string _creditCardTypeDesc;
        private int _customerNo;
        private int _siteNo;
        /// <summary>
        /// A value of 0 keeps only unapproved transactions and 1 keeps only approved ones. Any
        /// other value adds no approval filter.
        /// </summary>
        private int _approved;
        /// <summary>
        /// When true, the invoice and amount come from CCLOG, one row per transaction. When false,
        /// they come from the joined CCLOGI lines, so a transaction can yield several rows.
        /// </summary>
        private bool _bSummary = true;
        /// <summary>
        /// An empty list adds no user filter. GenerateSQL reads Count on this list, so the list
        /// passed to the second constructor must not be null.
        /// </summary>
        List<string> _users = new List<string>();
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public Report_CreditCardTransaction(DateTime startDate, DateTime endDate, string creditCardNumber, string creditCardTypeCode, string creditCardTypeDesc, int customerNo, int siteNo, int approved, bool bSummary)
        {
            CrystalReport = new CrystalReport_CreditCardTransaction();
            ReportDataSet = new Dataset_CreditCardTransaction();
            ReportFileName = "CrystalReport_CreditCardTransaction.rpt";
            bDefaultReport = CustReport.bdefault_ReportCreditCardTransaction;
            TopMargin = 500;
            ReportOrientation = TxReportOrientation.Landscape;
            _startDate = startDate;
            _endDate = endDate;
            _creditCardNumber = creditCardNumber;
            _creditCardTypeCode = creditCardTypeCode;
            _creditCardTypeDesc = creditCardTypeDesc;
            _customerNo = customerNo;
            _siteNo = siteNo;
            _approved = approved;
            _bSummary = bSummary;
        }


        /// <summary>
        /// Same setup as the first constructor, but it also limits the report to the transactions
        /// logged by the listed users.
        /// </summary>
        public Report_CreditCardTransaction(DateTime startDate, DateTime endDate, string creditCardNumber, string creditCardTypeCode, string creditCardTypeDesc, int customerNo, int siteNo, int approved, bool bSummary, List<string> userList)
        {
            CrystalReport = new CrystalReport_CreditCardTransaction();
            ReportDataSet = new Dataset_CreditCardTransaction();
            ReportFileName = "CrystalReport_CreditCardTransaction.rpt";
            bDefaultReport = CustReport.bdefault_ReportCreditCardTransaction;
            TopMargin = 500;
            ReportOrientation = TxReportOrientation.Landscape;
            _startDate = startDate;
            _endDate = endDate;
            _creditCardNumber = creditCardNumber;
            _creditCardTypeCode = creditCardTypeCode;
            _creditCardTypeDesc = creditCardTypeDesc;
            _customerNo = customerNo;
            _siteNo = siteNo;
            _approved = approved;
            _bSummary = bSummary;
            _users = userList;
        }

        /// <summary>
        /// Generates the SQL.
        /// </summary>
        /// <returns>A string</returns>
        private string GenerateSQL()
        {
            // The dates are written as text in ISO 8601 format, which the SQL Server session
            // parses the same way under any language or date format setting.
            string rtnSQL = " declare @startdate datetime, @enddate datetime " +
                "set @startdate= '" + _startDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "' " +
                "set @enddate = '" + _endDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "' ";

            // CC02_NUMBER is selected in its stored encoded form. CustomizeReport decodes and
            // masks it later.
            rtnSQL += " SELECT CCLOG_CUST, CCLOG_SITE, CM03_NAME, CM04_NAME, " +
                "N'' + CC02_NUMBER + '' AS CC02_NUMBER, CCLOG_TDATE, CCLOG_PDATE, ";
            if (_bSummary)
            {
                rtnSQL += "CCLOG_INVC, CCLOG_AMNT, ";
            }
            else
            {
                // The aliases keep the column names the same in both modes, so the dataset and the
                // report use a single layout.
                rtnSQL += "CCLOGI_INVC as CCLOG_INVC, CCLOGI_AMNT as CCLOG_AMNT, ";
            }

            // CUST_SITE and CUST_SITE_NAME start empty and are filled per row in CustomizeReport.
            // The authorization code is shown together with its transaction ID.
            rtnSQL += "CCLOG_APPV, '' AS CUST_SITE, '' AS CUST_SITE_NAME, CCCODES_CODE, CCCODES_DESC, " +
                "CCLOG_ACODE +' (TransactionID: '+ CCLOG_RTRANID+ ')' AS CCLOG_ACODE, CCLOG_RCODE, CCLOG_RTEXT, CCLOG_USER FROM CCLOG " +
                "INNER JOIN CC02 ON CCLOG_CC02ID = CC02_ID ";

            if (!_bSummary)
            {
                // The outer join keeps transactions that have no CCLOGI lines; their invoice and
                // amount come back null.
                rtnSQL += "LEFT OUTER JOIN CCLOGI ON CCLOG_ID = CCLOGI_LINK ";
            }
            rtnSQL += "INNER JOIN MELTEREN_DATA.dbo.CCCODES ON CCCODES_CODE = CC02_TYPE " +
                "LEFT OUTER JOIN " + " CM03 ON CM03_CUST = CCLOG_CUST " +
                "LEFT OUTER JOIN " + " CM04 ON CM04_CUST = CCLOG_CUST AND CM04_SITE = CCLOG_SITE " +
                "WHERE CCLOG_TDATE >= @startdate AND " +
                "CCLOG_TDATE <=  @enddate ";

            // Stored card numbers are encoded, so the entered number is encoded before the
            // comparison. Single quotes are doubled to keep the literal intact.
            if (_creditCardNumber != "")
                rtnSQL += " AND CC02_NUMBER = N'" + (TxObjects.Cryptography.CreditCard.EncodeCardNumber(_creditCardNumber) ?? "").Replace("'", "''") + "'";

            if (_creditCardTypeCode != "")
                rtnSQL += " AND CCCODES_CODE = '" + (_creditCardTypeCode ?? "").Replace("'", "''") + "'";

            // Zero or a negative number means all customers; the same holds for the site below.
            if (_customerNo > 0)
                rtnSQL += " AND CCLOG_CUST = " + _customerNo.ToString();

            if (_siteNo > 0)
                rtnSQL += " AND CCLOG_SITE = " + _siteNo.ToString();

            if (_approved == 0)
            {
                rtnSQL += " AND CCLOG_APPV = 0";
            }
            else if (_approved == 1)
            {
                rtnSQL += " AND CCLOG_APPV = 1";
            }

            // For example, the users ab and o'k give the list 'ab','o''k'.
            if (_users.Count > 0)
            {
                string user = "";
                foreach (string s in _users)
                {
                    if (user != "")
                    {
                        user += ",";
                    }
                    user = user + "'" + s.Replace("'", "''") + "'";
                }

                if (user != "")
                {
                    rtnSQL = rtnSQL + " AND CCLOG_USER IN (" + user + ") ";
                }
            }

            return rtnSQL;
        }

        /// <summary>
        /// Customizes the report.
        /// </summary>
        /// <returns>
        ///  </returns>
        public override bool CustomizeReport()
        {
            {
                var tmpDS = new Dataset_CreditCardTransaction();
                DataView customerDV = new DataView();

                string strCustomerName = "";
                string strSiteName = "";
                // The customer and site names are taken from the first returned row, and only when
                // a customer filter is set. If no rows come back, both names stay blank.
                customerDV = dbCompany.GetDataView(GenerateSQL(), "Transaction");

                if (_customerNo > 0)
                {
                    if (customerDV.Count > 0)
                    {
                        strCustomerName = customerDV[0]["cm03_name"].ToString();

                        if (_siteNo != 0)
                        {
                            strSiteName = customerDV[0]["cm04_name"].ToString();
                        }
                    }
                }

                SetDiscreteParameterValue("Customer", strCustomerName);
                SetDiscreteParameterValue("Site", strSiteName);
                string strCardNumber = "";
                // The rows are copied from last to first, so the new dataset holds them in the
                // reverse of the query's order.
                for (int j = customerDV.Count - 1; j >= 0; j--)
                {
                    DataRowView oData = customerDV[j];

                    /***** 
                     * The report only displays the final 4 digits of the credit card.
                     */
                    strCardNumber = TxObjects.Cryptography.CreditCard.DecodeCardNumber(oData["CC02_NUMBER"].ToString()).Replace(" ", "");
                    // A decoded number longer than four characters keeps only its last four,
                    // padded to seven. For example, 4111111111111111 becomes ***1111. Four
                    // characters or fewer are shown unchanged.
                    if (strCardNumber.Length > 4)
                    {
                        strCardNumber = strCardNumber.Substring(strCardNumber.Length - 4).PadLeft(7, '*');
                    }

                    // This edits the row in the query's view, so the masked value is the one
                    // copied below.
                    oData["CC02_NUMBER"] = strCardNumber;

                    // Site 0 means no site. Customer 12 with site 0 gives "12", and customer 12
                    // with site 3 gives "12-3".
                    oData["CUST_SITE"] = (oData["CCLOG_CUST"].ToString() + (oData["CCLOG_SITE"].ToString().Equals("0") ? "" : "-" + oData["CCLOG_SITE"].ToString()));
                    oData["CUST_SITE_NAME"] = (oData["CM03_NAME"].ToString() + (oData["CCLOG_SITE"].ToString().Equals("0") ? "" : "-" + oData["CM04_NAME"].ToString()));

                    // ItemArray is added by column position, so the query's column order must
                    // match the Transaction table in Dataset_CreditCardTransaction.
                    tmpDS.Tables["Transaction"].Rows.Add(oData.Row.ItemArray);
                }

                // This replaces the empty dataset assigned in the constructor with the filled and
                // masked rows.
                ReportDataSet = tmpDS;

                // Shows who ran the report together with the current local time.
                SetDiscreteParameterValue("LoginUser", MelveZo.User.strUserId + " " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt"));
                SetDiscreteParameterValue("CompanyName", new TxObjects.TxCompany(true).Name.Trim());
                SetDiscreteParameterValue("StartDate", _startDate.ToShortDateString());
                SetDiscreteParameterValue("EndDate", _endDate.ToShortDateString());
                SetDiscreteParameterValue("CreditCardNumber", _creditCardNumber);
                SetDiscreteParameterValue("CreditCardType", _creditCardTypeDesc);
                SetDiscreteParameterValue("Approved", _approved);
                SetDiscreteParameterValue("Summary", _bSummary);

                return true;
            }
        }
    }
}
