/*
 * Builds the data for the online payment account report. The constructor only records the screen's
 * choices: customer scope, date range, whether to show inactive accounts, customer/site pairs and
 * sort order. CustomizeReport then sets the header parameters, builds a SQL filter, and finds
 * which company codes have accounts registered in the range. For each such company it builds one
 * SELECT against that company's own database, joins them with UNION ALL, adds company names,
 * appends ORDER BY, and replaces ReportDataSet with the result. When no company is found, a
 * fallback query with blank name and company columns runs instead, so the report still receives
 * the same column layout.
 */
using System;
using System.Collections;
using CrystalDecisions.CrystalReports.Engine;
using System.Windows.Forms;
using TxObjects;
using System.Data;
namespace TxReport.ReportOnlinePaymentAccount
{
    public class Report_OnlinePaymentAccount : ReportBase.TxReport
    {
        /// <summary>
        /// When true, CustomizeReport adds neither the company test nor the customer/site test.
        /// </summary>
        bool _radAllCustomers;
        bool _rad_SelectCustomers;
        bool _chkShowInactive;
        /// <summary>
        /// Only the date part of the two dates is used; the queries pad them to 00:00:00 and
        /// 23:59:59 so that the whole end day is included.
        /// </summary>
        DateTime _dtToDate;
        DateTime _dtFromDate;
        /// <summary>
        /// The two lists are parallel: item i of each forms one customer/site pair. specSites must
        /// hold at least as many items as specCustomers, or the ArrayList indexer throws
        /// ArgumentOutOfRangeException in the filter loop.
        /// </summary>
        ArrayList specCustomers;
        ArrayList specSites;
        ReportSort _sortBy;

        public Report_OnlinePaymentAccount(bool _radAllCustChecked, bool _radSelCust,
            bool _chkShowInactiveAccount, DateTime _dtEndDate, DateTime _dtStartDate,
                ArrayList specificCustomers, ArrayList specificSites, ReportSort sortBy)
        {
            this.TopMargin = 500;
            this.ReportDataSet = new DataSet_OnlinePaymentAccount();
            this.bDefaultReport = ReportBase.CustReport.bDefault_ReportOnlinePaymentAccount;
            this.CrystalReport = new CrystalReport_OnlinePaymentAccount();
            this.ReportFileName = "CrystalReport_OnlinePaymentAccount.rpt";
			
            this._radAllCustomers= _radAllCustChecked;
            this._rad_SelectCustomers=_radSelCust;
            this._chkShowInactive= _chkShowInactiveAccount;
            this._dtToDate = _dtEndDate;    
            this._dtFromDate = _dtStartDate; 			
            this.specCustomers = specificCustomers;
            this.specSites = specificSites;
            this._sortBy = sortBy;
		}
        public override bool CustomizeReport()
        {
            // These parameter names are plain strings and must match the parameter names defined
            // in the .rpt, including the space in "Start Date".
            SetDiscreteParameterValue("Company", new TxCompany(true).Name.Trim());
            SetDiscreteParameterValue("User", MelveZo.User.strUserId);
            SetDiscreteParameterValue("ShowInactive", _chkShowInactive);
            SetDiscreteParameterValue("Start Date", _dtFromDate.ToShortDateString());
			SetDiscreteParameterValue("End Date",_dtToDate.ToShortDateString());
			string strCustomerFilter = "";
			string list = "( ";
            int counter = 0;
            // Example: customers [12, 40] with sites [0, 3] build "(  ( OPACCESS_CUST = '12' AND
            // OPACCESS_SITE = '0') OR ( OPACCESS_CUST = '40' AND OPACCESS_SITE = '3') OR". The
            // trailing OR is then removed and the group is closed.
            if (!this._radAllCustomers)
            {
                for (int i = 0; i < specCustomers.Count; i++)
                {
                    string customer = MelveZo.CommonUtility.CheckSingleQuotation(specCustomers[i].ToString()).Trim();
                    string site = MelveZo.CommonUtility.CheckSingleQuotation(specSites[i].ToString()).Trim();
                    list += " ( OPACCESS_CUST = '" + customer + "' AND OPACCESS_SITE = '" + site + "') OR";
                    counter++;
                }
                // The counter guard matters because, with no pairs, list is only "( ", and
                // Remove(-1, 3) would throw.
                if (counter > 0)
                {
                    list = list.Remove(list.Length - 3, 3) + ")";
                    strCustomerFilter = "(" + list + ")";
                }
                // With zero pairs, strCustomerFilter is still empty here, so only the company
                // test is kept.
                strCustomerFilter = "OPACCESS_COMP = '" + MelveZo.CommonUtility.CheckSingleQuotation(MelveZo.User.strLoggedInCompanyCode) + "'" + (strCustomerFilter.Length > 0 ? " AND " + strCustomerFilter : "");
            }
            // An account counts as active when it has been activated and not deactivated. The same
            // text is reused in the company query and in the fallback query so that all three
            // agree.
            String strInactiveFlag = "(OPACCESS_ACTIVEDTE is not null and OPACCESS_DEACTIVEDTE is null) ";
            if (this._chkShowInactive == false) //show inactive account is unchecked
            {
                if (strCustomerFilter.Length > 0)
                {
                    strCustomerFilter = strCustomerFilter + " AND ";
                }
                strCustomerFilter = strCustomerFilter + strInactiveFlag;
            }
            
            // This lookup ignores the customer/site filter. A company can therefore be listed even
            // when none of its accounts match the chosen pairs, and its branch then simply returns
            // no rows.
            DataView dtvComp = dbDATA.GetDataView("select distinct OPACCESS_COMP from OPACCOUNT inner join OPACCESS on OPACCESS_LINK=OPACCOUNT_ID where " +
                                                    "OPACCOUNT_REGISDTE between'" + _dtFromDate.ToShortDateString() + " 00:00:00' and '" + _dtToDate.ToShortDateString() + " 23:59:59' " +
                                                    (this._chkShowInactive == false ? " AND " + strInactiveFlag : ""), "COMP");
            // Declares @dateFrom and @dateTo once for the whole batch. The per-company branches
            // and the fallback both refer to these variables, so this prefix must be sent ahead of
            // strQuery in the same call.
            String strQueryStart = "DECLARE @dateFrom AS DATETIME \r\nDECLARE @dateTo AS DATETIME \r\nSET @dateFrom = '" + _dtFromDate.ToShortDateString() + " 00:00:00' \r\n" +
                                    "SET @dateTo = '" + _dtToDate.ToShortDateString() + " 23:59:59' ";
            String strQuery = "";
            // Each branch reads CM03/CM04 from a database named after the company code; for
            // example, code 01 gives MELTEREN_01_COMP.dbo.CM03. Name becomes "12-<CM03 name>" for
            // site 0 and "12.3-<CM04 name>" for customer 12, site 3. The inner join drops accounts
            // whose customer is missing from CM03, while the left join keeps rows that have no
            // CM04 match.
            for (int i = 0; i < dtvComp.Count; i++)
            {
                DataRowView row = dtvComp[i];
                if (i > 0)
                    strQuery += "\r\nunion all";
                strQuery += "\r\nselect case when OPACCESS_SITE=0 then cast(OPACCESS_CUST as varchar)+'-'+CM03_NAME else cast(OPACCESS_CUST as varchar)+'.'+cast(OPACCESS_SITE as varchar)+'-'+CM04_NAME  end as Name," +
                            "OPACCOUNT_Email as Email,OPACCOUNT_REGISDTE as RegisterDate,OPACCESS_ACTIVEDTE as ActiveDate,OPACCESS_DEACTIVEDTE as DeactiveDate, \r\n" +
                            "\t\tcase when OPACCESS_ACTIVEDTE is not null and OPACCESS_DEACTIVEDTE is null then cast(1 as bit) else cast(0 as bit) end as ACTIVE, '" + row["OPACCESS_COMP"].ToString() + "' as CompCode\r\n" +
                            "from OPACCOUNT \r\ninner join OPACCESS on OPACCESS_LINK=OPACCOUNT_ID and OPACCESS_COMP = '" + row["OPACCESS_COMP"].ToString() + "'\r\n" +
                            "inner join MELTEREN_" + row["OPACCESS_COMP"].ToString() + "_COMP.dbo.CM03 on CM03_CUST=OPACCESS_CUST \r\n" +
                            "left outer join MELTEREN_" + row["OPACCESS_COMP"].ToString() + "_COMP.dbo.CM04 on CM04_CUST=OPACCESS_CUST and CM04_SITE=OPACCESS_SITE \r\n" +
                            "where OPACCOUNT_REGISDTE>=@dateFrom and OPACCOUNT_REGISDTE<= @dateTo" + (strCustomerFilter.Length>0? " AND " + strCustomerFilter: "");
                
            }
            // The left join to SY03 keeps a company code that has no SY03 row, leaving CompName
            // null. The fallback uses the same date and active conditions as the company lookup,
            // so it supplies the expected columns and normally no rows.
            if (strQuery.Length != 0)
                strQuery = "\r\nselect OA.*, SY03_NAME as CompName\r\nfrom (" + strQuery + "\r\n)OA\r\nleft outer join SY03 on CompCode = SY03_CODE";

            else
                strQuery = "\r\nselect '' as Name, OPACCOUNT_Email as Email, OPACCOUNT_REGISDTE as RegisterDate, OPACCESS_ACTIVEDTE as ActiveDate, " +
                    "OPACCESS_DEACTIVEDTE as DeactiveDate, \r\n" +
                    "\t\tcase when OPACCESS_ACTIVEDTE is not null and OPACCESS_DEACTIVEDTE is null then cast(1 as bit) else cast(0 as bit) end as ACTIVE, '' as CompCode, '' as CompName \r\n" +
                    "from OPACCOUNT \r\ninner join OPACCESS on OPACCESS_LINK=OPACCOUNT_ID\r\n" +
                    "where OPACCOUNT_REGISDTE>=@dateFrom and OPACCOUNT_REGISDTE<= @dateTo " +
                    (this._chkShowInactive == false ? " AND " + strInactiveFlag : "");
            // The ORDER BY uses the column aliases, which both query shapes share.
            strQuery += " \r\norder by ";
            switch (this._sortBy)
            {
                case ReportSort.Email:
                    strQuery += "Email";
                    break;
                case ReportSort.Company:
                    strQuery += "CompName";
                    break;
                case ReportSort.ActivationDate:
                    strQuery += "ActiveDate";
                    break;
                case ReportSort.DeactivationDate:
                    strQuery += "DeactiveDate";
                    break;
            }
            
            // The DECLARE prefix and the query run as one batch and are returned under the table
            // name OnlinePaymentAccount.
            DataView dvData = dbDATA.GetDataView(strQueryStart + strQuery, "OnlinePaymentAccount");

            // This replaces the DataSet_OnlinePaymentAccount set in the constructor with the
            // DataSet reached through the returned view.
            ReportDataSet = dvData.DataViewManager.DataSet;
            return true;
        }
        /// <summary>
        /// Each of the last four names equals one of the first four in value, so the switch above
        /// handles either spelling the same way.
        /// </summary>
        public enum ReportSort { Email, Company, ActivationDate, DeactivationDate,
            // the names the Report Center screen uses; the account id is its email
            ORDER_BY_ID = Email, ORDER_BY_COMPANY = Company, ORDER_BY_ACTVDTE = ActivationDate, ORDER_BY_DEACTDTE = DeactivationDate };
    }
}
