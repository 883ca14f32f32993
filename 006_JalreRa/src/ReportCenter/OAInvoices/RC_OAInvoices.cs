/*
 * Builds the outstanding OA invoices report. It first checks pricing rights and the parent
 * control's validation. It then turns the control's customer-type and agent selections into SQL
 * lists and queries DM01 rows in the chosen customer range that still carry a balance, optionally
 * narrowing the result. The data set and the chosen options are handed to Report_OAInvoices. Every
 * option is read from the control given to the constructor.
 */
using MelveZo;
using MelveZo.MessageDialogs;
using System.Data;
using System.Data.SqlClient;
using JalreRa.ReportCenter.Common;
using TxReport.ReportOAInvoices;

namespace JalreRa.ReportCenter.OAInvoices
{
    /// <summary>
    /// Report center entry for the outstanding OA invoices report.
    /// </summary>
    public class RC_OAInvoices : ReportBase

    {
        /// <summary>
        /// The only source of the builder's options; it is set once, in the constructor.
        /// </summary>
        public ucOAInvoices ucParent;

        public RC_OAInvoices(ucOAInvoices Parent)
        {
            ucParent = Parent;
        }

        #region Methods

        //Methods

        #region Builders

        public override bool BuildPrintReport()
        {
            // validate permissions
            if (!MelveZo.User.bDisplayPricing)
            {
                TxMessageDialog.Show("You don't have right to run this report!", "Outstanding OA Invoices");
                // Returning false ends the build before any query runs, and CurrentReport keeps
                // its previous value.
                return false;
            }

            //general validation 	
            if (!ucParent.VerifyEntry()) return false;
            bool bAllCust = false;
            int iCusts = 0;
            string sAllCust = ""; 
            // The returned text is placed directly after IN in the CM03 filter below. Through the
            // ref arguments, bAllCust is also filled, and it is later passed to the report.
            string sCustType = _CurrentSelectedArray(ucParent.dt, 4, ref bAllCust, ref sAllCust, ref iCusts);
            bool bAllAgents = false;
            int iAgents = 0;
            string sAllAgents = "";
            // This list is compared with ISNULL(CM03_COLLAGNT, ''), so customers without an agent
            // match only when the list contains an empty code.
            string sAgents = _CurrentSelectedArray(ucParent.dtA, 3, ref bAllAgents, ref sAllAgents, ref iAgents);

            int customerFilter = 0;
            if (ucParent.radAllCustomers.Checked)
                customerFilter = 0;
            else if (ucParent.radCustRange.Checked)
                customerFilter = 1;

            string sSQL = "";
            // PMT and ADJ default to 0 when no rows of that type exist. For example, an amount of
            // 100 with payments of 60 leaves a BALANCE of 40 and is kept, while payments of 100
            // leave 0 and the row is dropped. ACCNAME uses the CM03 name for site 0 and the CM04
            // name for any other site.
            sSQL = "SELECT REP.* FROM (\r\n                SELECT AA.*, CASE WHEN DM01_SITE = 0 THEN CM03_NAME ELSE CM04_NAME END " +
                "AS ACCNAME, CM03_CDTE, CM04_EDTE, CM03_SUSDATE, CM04_SUSDATE, \r\n                DM01_AMOUNT - PMT + ADJ AS BALANCE, CM03_COLLAGNT, ISNULL(CD52_DESC, 'No Collection Agent Defined') AS CD52_DESC FROM \r\n" +
				"\t\t\t\t(SELECT DM01_CUST, DM01_SITE, DM01_DATE, DM01_AMOUNT, ISNULL(PMT,0) AS PMT, ISNULL(ADJ,0) AS ADJ \r\n" +
				"\t\t\t\tFROM (SELECT * FROM DM01 WHERE DM01_INVC = ' O A  ' AND DM01_CUST >= " + ucParent.udFirstCustomer.Value.ToString() + " AND DM01_CUST <= " + ucParent.udLastCustomer.Value.ToString() + ")DM \r\n" +
				"\t\t\t\tLEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS PMT FROM DM01P WHERE DM01P_TYPE = 'P' GROUP BY DM01P_LINK) P ON P.DM01P_LINK = DM01_ID \r\n" +
                "\t\t\t\tLEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS ADJ FROM DM01P WHERE DM01P_TYPE = 'A' GROUP BY DM01P_LINK) A ON A.DM01P_LINK = DM01_ID)AA \r\n" +
				"\t\t\t\tINNER JOIN (SELECT * FROM CM03 WHERE CM03_CUSTTYPE IN " + sCustType + " AND ISNULL(CM03_COLLAGNT, '') IN " + sAgents + ")CM03 ON DM01_CUST = CM03_CUST \r\n" +
				"\t\t\t\tLEFT OUTER JOIN CM04 ON DM01_CUST = CM04_CUST AND DM01_SITE = CM04_SITE \r\n" +
                "                LEFT OUTER JOIN CD52 ON CM03_COLLAGNT = CD52_CODE \r\n" +
				"\t\t\t\tWHERE DM01_AMOUNT - PMT + ADJ <> 0 )REP ";

            if ( ucParent.chkExclude.Checked )
            {
                // The LEFT JOIN combined with CR.DM01_CUST IS NOT NULL keeps only OA rows whose
                // customer and site also have another invoice with a nonzero total. DISTINCT
                // prevents REP rows from being duplicated.
                sSQL += "LEFT OUTER JOIN (SELECT DISTINCT DM01_CUST, DM01_SITE FROM (\r\n                    " +
                    "SELECT DM01_ID, DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE, DM01_PBLE, IsNull(DM01_AMOUNT + IsNull(P_TOTALA,0.00) - IsNull(P_TOTALP,0.00),0.00) AS INVTOTAL\r\n                    " +
                    "FROM (SELECT * FROM dm01 WHERE DM01_PBLE <> 'X' AND DM01_INVC <> ' O A ')II \r\n                    " +
                    "LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALA FROM dm01p  WHERE DM01P_TYPE = 'A' GROUP BY DM01P_LINK) P ON (II.DM01_ID=P.DM01P_LINK) \r\n                    " +
                    "LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALP FROM dm01p  WHERE DM01P_TYPE = 'P' GROUP BY DM01P_LINK) Q ON (II.DM01_ID=Q.DM01P_LINK) \r\n                    " +
                    ")AA WHERE INVTOTAL <> 0) CR ON " +
                    "CR.DM01_CUST = REP.DM01_CUST AND CR.DM01_SITE = REP.DM01_SITE WHERE CR.DM01_CUST IS NOT NULL ";
            }

            DataSet ds = _m_dbCompany.GetDataSet( sSQL, "DM01", 3600 );

            // The customer radio is checked first, then date; any other state falls back to
            // collection agent.
            string sSortOrder = ucParent.radCustSort.Checked ? "Customer" :
                ucParent.radDateSort.Checked ? "Date" : "Collection Agent";

            // The customer type and agent lists are passed as the same SQL list text used in the
            // query.
            CurrentReport = new Report_OAInvoices( 
                ds,
                sCustType,
                ucParent.udFirstCustomer.Value.ToString() + " - " + ucParent.udLastCustomer.Value.ToString(),
                sSortOrder,
                customerFilter,
				bAllCust,
				ucParent.chkExclude.Checked,
                sAgents );

            return true;
        }

        #endregion //Builders

        #endregion //Methods
    }
}
