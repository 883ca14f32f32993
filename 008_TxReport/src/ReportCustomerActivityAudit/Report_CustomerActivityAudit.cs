/*
 * Builds the customer activity audit report. The constructor stores the user's filter choices.
 * CustomizeReport turns those choices into report parameters and one SQL query over activity
 * records (SM01), joined to customer, site, service, load and miscellaneous-transaction tables.
 * The WHERE clause is built in stages: customer/site/service selection, then activity codes, then
 * service types, then customer status. Each stage is joined to the text before it with AND once
 * that text exists. The queried DataSet then replaces the typed data set assigned at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Collections;
using TxReport.ReportBase;
using TxObjects;
using MelveZo;

namespace TxReport.ReportCustomerActivityAudit
{
    public class Report_CustomerActivityAudit : TxReport.ReportBase.TxReport
    {        

        #region "Members"
        /// <summary>
        /// When true, every customer is included; when false, the rows of _dvSelectedCusts decide
        /// the customer filter.
        /// </summary>
        private bool _radAllCustomers;
        private bool _rad_SelectCustomers;
        /// <summary>
        /// These three status flags are combined into a single status clause in CustomizeReport;
        /// when active, closed and suspended are all set, no status filter is written.
        /// </summary>
        private bool _chkIncludeClosed;
        private bool _chkIncludeSuspended;
        private bool _chkIncludeActive;
        private bool _chkSalesRepSort;

        /// <summary>
        /// These are inclusive bounds on SM01_DATE; the closed and suspended tests compare against
        /// today's date instead.
        /// </summary>
        private DateTime _dtRouteDateTo;
        private DateTime _dtRouteDateFrom;

        /// <summary>
        /// Rows are read by the columns CM03_CUST, CM04_SITE and CM05_SERV, where an empty or "0"
        /// value means that level was not chosen.
        /// </summary>
        private System.Data.DataView _dvSelectedCusts;
        /// <summary>
        /// Activity codes become an SM01_ACTV IN list; an empty list adds no activity condition.
        /// </summary>
        private ArrayList actvCodes;
        /// <summary>
        /// Service types become a CM05_TYPE IN list; an empty list adds no type condition.
        /// </summary>
        private ArrayList servTypes;

        #endregion

        #region "Constructor"
        /// <summary>
        /// The dates arrive with the end date first and the start date second, and the sales-rep
        /// sort flag comes last, after the two lists.
        /// </summary>
        public Report_CustomerActivityAudit
                 (bool _radAllCustChecked,
                  bool _chkIncClosed,
                  bool _chkIncSuspended,
                  bool _radSelCust,
                  bool _chkIncActive,                  
                  DateTime _dtRouteToDate,
                  DateTime _dtRouteFromDate,
                   System.Data.DataView dvSelectedCust,
                   ArrayList activityCodes,
                   ArrayList serviceTypes, bool _chkSalesSort
                   )
        {
            this.TopMargin = 500;
            // This typed data set is only a placeholder until CustomizeReport replaces it with the
            // queried data set.
            this.ReportDataSet = new DataSet_CustomerActivityAudit();
            this.bDefaultReport = CustReport.bDefault_ReportCustomerActivityAudit;
            this.CrystalReport = new CrystalReport_CustomerActivityAudit();
            this.ReportFileName = "CrystalReport_CustomerActivityAudit.rpt";
          
            this._radAllCustomers = _radAllCustChecked;
            this._rad_SelectCustomers = _radSelCust;

            this._chkIncludeClosed = _chkIncClosed;
            this._chkIncludeSuspended = _chkIncSuspended;
            this._chkIncludeActive = _chkIncActive;

            this._dtRouteDateTo = _dtRouteToDate;
            this._dtRouteDateFrom = _dtRouteFromDate;

            this._dvSelectedCusts = dvSelectedCust;
            this.actvCodes = activityCodes;
            this.servTypes = serviceTypes;
            this._chkSalesRepSort = _chkSalesSort;
        }
        #endregion

        #region "Methods"
        public override bool CustomizeReport()
        {
            this.SetDiscreteParameterValue("Company", new TxObjects.TxCompany(true).Name.Trim());
            this.SetDiscreteParameterValue("User", MelveZo.User.strUserId);
            // ActiveCustomers is true only when active is the sole status chosen; any other mix,
            // such as active plus suspended, sends false.
            bool bActive = false;
            if (this._chkIncludeActive && !this._chkIncludeClosed && !this._chkIncludeSuspended)
            {
                bActive = true;
            }
            this.SetDiscreteParameterValue("ActiveCustomers", bActive);
            // The report shows the same short-date text that is written into the query's SET
            // statements.
            this.SetDiscreteParameterValue("Start Date", this._dtRouteDateFrom.ToShortDateString());
            this.SetDiscreteParameterValue("End Date", this._dtRouteDateTo.ToShortDateString());

            this.SetDiscreteParameterValue("Show Pricing", MelveZo.User.bDisplayPricing);
            // The same pricing flag is also passed with the names MiscellaneousTransactions and
            // DisposalTickets, so those sections receive it as well as the main report.
            this.SetDiscreteParameterValue("Show Pricing", MelveZo.User.bDisplayPricing, "MiscellaneousTransactions");
            this.SetDiscreteParameterValue("Show Pricing", MelveZo.User.bDisplayPricing, "DisposalTickets");
            this.SetDiscreteParameterValue("Sort by Sales Rep", this._chkSalesRepSort);
            string strQry;
			// Activity is first limited to the date range in a derived table, then left-joined, so
			// rows survive even without a matching service, site, load or transaction. ISNULL
			// supplies zero or empty text for missing load values. SALESREP takes the site's rep,
			// then the customer's rep, then an empty string.
			strQry = "DECLARE @dateFrom AS DATETIME " +
                "DECLARE @dateTo AS DATETIME " +
                "DECLARE @dateToday AS DATETIME " +
                "SET @dateFrom = '" + _dtRouteDateFrom.ToShortDateString() + "' " +
                "SET @dateTo = '" + _dtRouteDateTo.ToShortDateString() + "' " +
                "SET @dateToday = '" + DateTime.Today.ToShortDateString() + "' " +
                " SELECT sm01.*, CM03_NAME, CM04_NAME, CM05_TYPE, CM05_SIZE, CD05_DESC, CM12_DESC, " +
				"CM12_RATE, CM05_UOM , LM02_ID, LM02_DSTE, LM02_NUMB, LM04_DESC, isnull(LM02_BQTY,0.00) as LM02_BQTY, ISNULL(LM02_BUOM,'') AS LM02_BUOM,"+
                " ISNULL(LM02_BAMT,0.00) AS LM02_BAMT, ISNULL(LM02_UCHG,0) AS LM02_UCHG,"+
                " MT02_REFR, MT00_DESC, MT02_QTY, MT02_AMNT, ISNULL(SITEREP.CD07_DESC,ISNULL(CUSTREP.CD07_DESC,'')) AS SALESREP, " +
				"CM05_EDTE, CD03_DESC AS CM05_ECOD,ISNULL(LM02_DQTY,0.00) AS LM02_DQTY, ISNULL(LM02_DUOM,'') AS LM02_DUOM,"+
                " isnull((CM04_ADD2 +'  ' + CM04_CITY), '') AS SITEADDRESS" +
                " FROM " +
                 "(SELECT * FROM SM01 WHERE SM01_DATE >= @dateFrom AND SM01_DATE <= @dateTo)SM01  " +
                 " LEFT OUTER JOIN CM05 ON CM05_CUST = SM01_CUST AND CM05_SITE = SM01_SITE AND CM05_SERV = SM01_SERV " +
                 " LEFT OUTER JOIN CM04 ON CM04_CUST = CM05_CUST AND CM04_SITE = CM05_SITE " +
                 " LEFT OUTER JOIN CM03 ON CM04_CUST = CM03_CUST " +
                 " LEFT OUTER JOIN cm12 ON SM01_ACTV = CM12_CODE " +
                 " LEFT OUTER JOIN cd05 ON CM05_TYPE = CD05_CODE " +
                 " LEFT OUTER JOIN cd03 ON CM05_ECOD = CD03_CODE " +
                 " LEFT OUTER JOIN lm02 on lm02_rdate = sm01_date and lm02_rout = sm01_rout and lm02_seq1=sm01_sequ "+ 
				 " and lm02_seq2=sm01_sequ  "+ 
                 " LEFT OUTER JOIN mt02 on mt02_date = sm01_date and mt02_rout = sm01_rout and mt02_sequ=sm01_sequ "+ 
                 " LEFT OUTER JOIN mt00 on mt02_code = mt00_code " +
                 " LEFT OUTER JOIN lm04 on lm02_matl = lm04_code "+
                 " LEFT OUTER JOIN CD07 SITEREP ON CM04_SREP = SITEREP.CD07_CODE "+
                 " LEFT OUTER JOIN CD07 CUSTREP ON CM03_SREP = CUSTREP.CD07_CODE ";
            
            // This stays empty when no filter applies, and in that case no WHERE clause is
            // emitted.
            string strConditions = "";

            if (!this._radAllCustomers)
           {
               string strSql_Cust = "( SM01_CUST IN (";
               string strSql_SiteCust = "( ";
               string strConds = "(";
               int iCustCount = 0;
               int iSiteCount = 0;
               int iServCount = 0;
               // Each qualifying row lands in exactly one bucket: customer only (site and service
               // blank), customer plus site (service blank), or customer, site and service. Rows
               // whose customer is blank or "0" are skipped.
               for (int i = 0; i < _dvSelectedCusts.Count; i++)
               {
                   string strCust = _dvSelectedCusts[i]["CM03_CUST"].ToString();
                   if (strCust.Length > 0 && !strCust.Equals("0"))
                   {
                       string strSite = _dvSelectedCusts[i]["CM04_SITE"].ToString();
                       string strServ = _dvSelectedCusts[i]["CM05_SERV"].ToString();
                       if (strServ.Length == 0 || strServ.Equals("0"))
                       {
                           if (strSite.Length == 0 || strSite.Equals("0"))
                           {

                               strSql_Cust += "'" + MelveZo.CommonUtility.CheckSingleQuotation(strCust) + "',";
                               iCustCount += 1;
                           }
                           else
                           {
                               strSql_SiteCust += " ( SM01_CUST = '" + MelveZo.CommonUtility.CheckSingleQuotation(strCust) + "' AND SM01_SITE = '" + MelveZo.CommonUtility.CheckSingleQuotation(strSite) + "') OR";
                               iSiteCount += 1;
                           }
                       }
                       else
                       {
                           strConds += " ( SM01_CUST = '" + MelveZo.CommonUtility.CheckSingleQuotation(strCust) + "' AND SM01_SITE = '" + MelveZo.CommonUtility.CheckSingleQuotation(strSite) + "' AND SM01_SERV = '" + MelveZo.CommonUtility.CheckSingleQuotation(strServ) + "') OR";
                           iServCount += 1;
                       }
                   }
               }

               if (iCustCount > 0)
               {
                   // Trims the trailing comma and closes both the IN list and its group, so "(
                   // SM01_CUST IN ('A','B'," becomes "( SM01_CUST IN ('A','B'))".
                   strSql_Cust = strSql_Cust.Remove(strSql_Cust.Length - 1, 1) + "))";
               }
               if (iSiteCount > 0)
               {
                   // Drops the final " OR" (three characters) left by the loop, then closes the
                   // group.
                   strSql_SiteCust = strSql_SiteCust.Remove(strSql_SiteCust.Length - 3, 3) + ")";
               }
               if (iServCount > 0)
               {
                   strConds = strConds.Remove(strConds.Length - 3, 3) + ")";
               }

               // Every non-empty mix of buckets is ORed inside one outer pair of parentheses, so a
               // later AND applies to the whole selection. For example, customer A alone plus
               // customer B site 2 gives "(( SM01_CUST IN ('A')) OR ( ( SM01_CUST = 'B' AND
               // SM01_SITE = '2')))". If no row qualified, strConditions stays empty and no
               // customer filter is written.
               if (iCustCount > 0 && iSiteCount == 0 && iServCount == 0)
               {
                   strConditions = strSql_Cust;
               }
               else if (iCustCount == 0 && iSiteCount > 0 && iServCount == 0)
               {
                   strConditions = "(" + strSql_SiteCust + ")";
               }
               else if (iCustCount > 0 && iSiteCount > 0 && iServCount == 0)
               {
                   strConditions = "(" + strSql_Cust + " OR " + strSql_SiteCust + ")";
               }
               else if (iCustCount == 0 && iSiteCount == 0 && iServCount > 0)
               {
                   strConditions = "(" + strConds + ")";
               }
               else if (iCustCount > 0 && iSiteCount == 0 && iServCount > 0)
               {
                   strConditions = "(" + strSql_Cust + " OR " + strConds + ")";
               }
               else if (iCustCount == 0 && iSiteCount > 0 && iServCount > 0)
               {
                   strConditions = "(" + strSql_SiteCust + " OR " + strConds + ")";
               }
               else if (iCustCount > 0 && iSiteCount > 0 && iServCount > 0)
               {
                   strConditions = "(" + strSql_Cust + " OR " + strSql_SiteCust + " OR " + strConds + ")";
               }
           }

            if (this.actvCodes.Count > 0)
            {
                if (strConditions.Length > 0)
                {
                    strConditions += " AND ";
                }
                strConditions += " SM01_ACTV IN (";
                // Commas are placed only between items, so codes X and Y give "SM01_ACTV IN ('X'
                // ,'Y' )".
                for (int i = 0; i < actvCodes.Count; i++)
                {
                    strConditions += "'" + MelveZo.CommonUtility.CheckSingleQuotation(actvCodes[i].ToString()) + "' ";
                    if (i + 1 < actvCodes.Count)
                    {
                        strConditions += ",";
                    }
                }
                strConditions += ") ";
            }

            // This filters on the joined CM05_TYPE column, so when the list is non-empty, activity
            // rows without a matching service record (null type) drop out.
            if (this.servTypes.Count > 0)
            {
                if (strConditions.Length > 0)
                {
                    strConditions += " AND ";
                }
                strConditions += " CM05_TYPE IN (";
                for (int i = 0; i < servTypes.Count; i++)
                {
                    strConditions += "'" + MelveZo.CommonUtility.CheckSingleQuotation(servTypes[i].ToString()) + "' ";
                    if (i + 1 < servTypes.Count)
                    {
                        strConditions += ",";
                    }
                }
                strConditions += ") ";
            }

            // This block is skipped only when active, closed and suspended are all checked; every
            // other combination narrows results by closing and suspension dates relative to today.
            if (!this._chkIncludeActive || !(this._chkIncludeClosed & this._chkIncludeSuspended))
            {   
                bool _brack=false;

                // Closure is filtered only when exactly one of active and closed is chosen. Each
                // branch opens a double parenthesis, and _brack records that it must be closed
                // later. Active alone keeps customers with no closing date or one after today;
                // closed alone keeps customers closed on or before today.
                if (this._chkIncludeClosed ^ this._chkIncludeActive)
                {
                    if (!this._chkIncludeClosed)
                    {
                        if (strConditions.Length > 0)
                        {
                            strConditions += " AND ";
                        }
                        strConditions += " ((CM03_CDTE IS NULL OR CM03_CDTE > @dateToday) ";
                     
                        _brack = true;
                    }
                    if (!this._chkIncludeActive)
                    {
                        if (strConditions.Length > 0)
                        {
                            strConditions += " AND ";
                        }
                        strConditions += " ((CM03_CDTE <= @dateToday) ";
                      

                        _brack = true;
                    }

                }

                // If suspended is cleared, unsuspended customers are kept with AND. If it is
                // checked, suspended customers are added, ORed inside the open closure group when
                // one exists. For example, active plus suspended with closed cleared gives
                // "((CM03_CDTE IS NULL OR CM03_CDTE > @dateToday) OR (CM03_SUSDATE <= @dateToday)
                // )".
                if (!this._chkIncludeSuspended)
                {
                    if (strConditions.Length > 0)
                    {
                        strConditions += " AND ";
                    }
                    strConditions += " (CM03_SUSDATE IS NULL OR CM03_SUSDATE > @dateToday) ";
                }
                else
                {
                    if (strConditions.Length > 0)
                    {
                        if (_brack)
                        {
                            strConditions += " OR ";
                        }
                        else
                        {
                            strConditions += " AND ";
                        }
                    }
                    strConditions += " (CM03_SUSDATE <= @dateToday) ";
                }
                // Closes the group opened in the closure branch so the parentheses balance.
                if (_brack)
                {
                    strConditions += ") ";
                }
            }

            if (strConditions.Length > 0)
            {
                strConditions = " WHERE " + strConditions;
            }
            strQry += strConditions;
            // Groups rows by customer, site and service, with the oldest activity first.
            strQry += " ORDER BY SM01_CUST, SM01_SITE, SM01_SERV, SM01_DATE ";
            // dbCompany is not declared in this class, so it comes from the base report. The
            // result table is named Activity, and the DataSet that owns it becomes the report's
            // data.
            System.Data.DataView dvActivity = dbCompany.GetDataView(strQry, "Activity");
            this.ReportDataSet = dvActivity.DataViewManager.DataSet;
            return true;

        }

        #endregion
    }
}
