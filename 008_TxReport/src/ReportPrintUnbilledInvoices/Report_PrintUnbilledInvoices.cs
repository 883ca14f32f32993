/*
 * Builds the unbilled-invoice print report by setting its header parameters and filling its data
 * set from a single SQL query. One of two constructors first stores the invoice number range and
 * options, and that choice fixes which temporary tables the query reads. CustomizeReport then
 * sends company, user, ordering, software and filter-text parameters to the report. It joins
 * invoice headers in the range with a union of every detail record type, adds customer, site and
 * service data, and stores the result as ReportDataSet.
 */
using System;
using System.Data;

namespace TxReport.ReportPrintUnbilledInvoices
{
    /// <summary>
    /// The base TxReport supplies the report object, data set, file name, margins and the
    /// CustomizeReport hook overridden below.
    /// </summary>
    public class Report_PrintUnbilledInvoices : ReportBase.TxReport
    {
        //Filters here
        //-----------------------------//
        private Int64 nInvoiceFrom;
        /// <summary>
        /// nInvoiceFrom and nInvoiceTo are inclusive bounds, matched against DM01_INVC as
        /// zero-padded ten-digit strings.
        /// </summary>
        private Int64 nInvoiceTo;
        /// <summary>
        /// Passed unchanged to the report as its NumericOrder parameter; the query itself does not
        /// sort.
        /// </summary>
        private bool bNumericOrder;
        /// <summary>
        /// When true, SC surcharge lines are grouped into one row with a count; when false, each
        /// surcharge is listed with a looked-up name.
        /// </summary>
        private bool bSumSurcharges;
        /// <summary>
        /// False reads per-terminal tables named with a "_" plus terminal ID suffix; true reads
        /// shared tables filtered by a TERMID column.
        /// </summary>
        private bool useTemplateTables;


        // Constructor
        public Report_PrintUnbilledInvoices(Int64 nInvFrom, Int64 nInvTo)
        {
            // Report object, data set and file name are the same in both constructors; only the
            // filter fields differ.
            CrystalReport = new CrystalReport_PrintUnbilledInvoices();
            ReportDataSet = new Dataset_PrintUnbilledInvoices();
            ReportFileName = "CrystalReport_PrintUnbilledInvoices.rpt";
            bDefaultReport = ReportBase.CustReport.bdefault_ReportPrintUnbilledInvoices;

            // Default margins
            TopMargin = 500;
            // TopMargin is 500 and BottomMargin is 0; the unit is whatever ReportBase uses.
            BottomMargin = 0;
            ReportOrientation = ReportBase.TxReportOrientation.Portrait;
            
            // Set local variables
            nInvoiceFrom = nInvFrom;
            nInvoiceTo = nInvTo;
            // This constructor fixes numeric order and summed surcharges on and uses per-terminal
            // tables.
            bNumericOrder = true;
            bSumSurcharges = true;
            useTemplateTables = false;
        }

        // Constructor for Invoice Print using Template Tables
        public Report_PrintUnbilledInvoices(Int64 nInvFrom, Int64 nInvTo, bool numericOrder, bool sumSurcharges)
        {
            // Same report setup as the first constructor, but the caller picks ordering and
            // surcharge handling, and the shared template tables are used.
            CrystalReport = new CrystalReport_PrintUnbilledInvoices();
            ReportDataSet = new Dataset_PrintUnbilledInvoices();
            ReportFileName = "CrystalReport_PrintUnbilledInvoices.rpt";
            bDefaultReport = ReportBase.CustReport.bdefault_ReportPrintUnbilledInvoices;

            // Default margins
            TopMargin = 500;
            BottomMargin = 0;
            ReportOrientation = ReportBase.TxReportOrientation.Portrait;

            // Set local variables
            nInvoiceFrom = nInvFrom;
            nInvoiceTo = nInvTo;
            bNumericOrder = numericOrder;
            bSumSurcharges = sumSurcharges;
            // This flag also reaches UnbilledParametersAsText, so the filter text shown matches
            // the table mode.
            useTemplateTables = true;
        }
        // Adds ReportHeader contents and sets Discrete parameter
        public override bool CustomizeReport()
        {
            // Sets parameters first, then builds and runs the query; it always returns true, and
            // failures come only as exceptions from the calls it makes.
            string strSQL = "";
            System.Data.DataSet myDataSet = new System.Data.DataSet();

            // Add in the current company
            TxObjects.TxCompany myCompany = new TxObjects.TxCompany(MelveZo.User.strLoggedInCompanyCode);
            // Company is looked up from the logged-in company code.
            SetDiscreteParameterValue("CompanyName", myCompany.Name);
            
            // Add in User ID, date and time printed
            string strUserInfoText = MelveZo.User.strUserId + " " + System.DateTime.Today.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();
            // Produces the user ID, then today's short date, then the current short time,
            // separated by spaces.
            SetDiscreteParameterValue("UserIdField", strUserInfoText);

            // Send numeric order (FXWTSVR-188)
            SetDiscreteParameterValue("NumericOrder", bNumericOrder);

            // Send fpr IHI textickets.  FXWTSVR-670
            if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Weigh_iT)
            {
                // WeighIT is true only when the running software type is Weigh_iT; any other value
                // sends false.
                SetDiscreteParameterValue("WeighIT", true);
            }
            else
            {
                SetDiscreteParameterValue("WeighIT", false);
            }

            // These start empty and are filled by reference in the next call.
            string strCustType = "";
            string strCust = "";
            string strBillCycle = "";
            string strMiscTrans = "";

            // Fills the four strings with text descriptions of the customer-type, customer,
            // billing-cycle and miscellaneous-transaction selections.
            MelveZo.CommonUtility.UnbilledParametersAsText(ref strCustType, ref strCust, ref strBillCycle, ref strMiscTrans, useTemplateTables);

            SetDiscreteParameterValue("BillingCycles", strBillCycle);
            SetDiscreteParameterValue("CustomerTypes", strCustType);
            SetDiscreteParameterValue("MiscTrans", strMiscTrans);
            SetDiscreteParameterValue("Customers", strCust);

            // Get the data table **
            DataSet dataSet = new DataSet();
            // sDM01Tbl is the table-name suffix, empty in template mode, so "dm01_tmp" + sDM01Tbl
            // names either the shared or the per-terminal table.
            string sDM01Tbl = "";
            // Contains the placeholder "TBL", which is later replaced with each table's column
            // prefix, for example DM01 or DM05Z.
            string sTermIdFilter = "";
            // Written with a DM05 prefix and rewritten per table by Replace, for example to DM05A,
            // DM05B, DM05FT or DM05L.
            string sDM05WhereClause = "";
            string sBTMPTBLWhereClause = "";

            if (!useTemplateTables)
            {
                // In per-terminal mode no TERMID filter is needed, so sTermIdFilter stays empty
                // and each "WHERE " is followed directly by the next condition.
                sDM01Tbl = "_" + MelveZo.User.sTerminalID;
                // BTMP rows are limited to type 'Z' in both modes.
                sBTMPTBLWhereClause = " WHERE BTMP_TYPE = 'Z' ";
            }
            else
            {
                // A null terminal ID becomes empty, and single quotes are doubled so the ID stays
                // inside its SQL string literal.
                string sTermId = (MelveZo.User.sTerminalID ?? "").Replace("'", "''");
                // The trailing AND lets the filter be placed in front of an existing WHERE
                // condition, giving for example " DM01_TERMID = 'X' AND DM01_INVC >= ...".
                sTermIdFilter = " TBL_TERMID = '" + sTermId + "' AND ";
                sDM05WhereClause = " WHERE DM05_TERMID = '" + sTermId + "' ";
                sBTMPTBLWhereClause = " WHERE BTMP_TERMID = '" + sTermId + "' AND BTMP_TYPE = 'Z' ";
            }
            // The outer select computes DM05_CODEDESC. Types A and B use CM19_DESC, else
            // CM14_DESC, else CM12_DESC; type Z uses MT00_DESC plus the SCH count text; other
            // types keep DM05_DESC. Inner rows come from invoice headers in the range, padded to
            // ten digits so string comparison follows numeric order for non-negative values, for
            // example 42 becomes "0000000042". They are inner-joined to a union of detail types. A
            // lines with a nonzero amount or a work order are listed; zero-amount A lines without
            // one are grouped, with the count appended to descriptions, for example "(3)". B, FT,
            // L and non-SC Z lines follow. Each branch must output the same columns in the same
            // order, or the UNION ALL breaks. DM05_SORT values '1' through '5' rank A, B, L, Z and
            // FT. Unit price is amount divided by quantity, for example 30 / 3 = 10, or the amount
            // itself when quantity is zero or null.
            strSQL = @"SELECT MM.*, CASE WHEN DM05_RECTYPE = 'A' OR DM05_RECTYPE = 'B' THEN CASE WHEN CM19_DESC IS NOT NULL THEN CM19_DESC ELSE CASE WHEN CM14_DESC IS NOT NULL THEN CM14_DESC ELSE CM12_DESC END END ELSE CASE WHEN DM05_RECTYPE = 'Z' THEN MT00_DESC + ISNULL(SCH,'') ELSE DM05_DESC END END AS DM05_CODEDESC " +
                 @" FROM (SELECT D.*, CM03_NAME, CM03_ADD1, CM03_ADD2, CM03_ADD3, CM03_CITY, CM03_STAT, CM03_PZIP, CM03_PHON, CM03_FAX, CM03_ADD4, " +
                 @" CM03_PONUM, CM03_CUSTTYPE, CM04_SITE, CM04_NAME, CM04_ANUM, CM04_UNIT, CM04_SPFX, CM04_ROAD, CM04_NESW, CM04_ADD2, CM04_ADD3, CM04_ADD4, CM04_ADD5, " +
                 @" CM04_CITY, CM04_STAT, CM04_PZIP, CM04_PHON, CM04_FAX, CM04_MNAM, CM04_MAD1, CM04_MAD2, CM04_MCIT, CM04_MSTA, CM04_MPZI, CM04_PONUM, CM14_DESC, " +
                 @" MT00_DESC, CM05_SERV, CM05_TYPE, CM05_SIZE, CM05_COMP, CM05_QTY, CM05_WEEK, CM05_UOM, CM05_PONUM, "+

                @"M.DM01_ID, M.DM01_CUST, M.DM01_SITE, M.DM01_INVC, M.DM01_DATE, M.DM01_AMOUNT as DM01_AMNT, M.DM01_SSIT, CM03_ALPH"+

                @" FROM (SELECT * FROM dm01_tmp" + sDM01Tbl + " WHERE " + sTermIdFilter.Replace("TBL", "DM01") + "DM01_INVC >= '" + nInvoiceFrom.ToString("0000000000") + "' AND DM01_INVC <= '" +
                                    nInvoiceTo.ToString("0000000000") + "') M" +
                " INNER JOIN " +
                @"((SELECT 'A' AS DM05_RECTYPE, '1' AS DM05_SORT, DM05A_LINK AS DM05_LINK, SM01_SITE AS DM05_SSIT, SM01_SERV AS DM05_SERV, DM05A_TDTE AS DM05_TDTE, DM05A_AMNT AS DM05_AMNT, DM05A_QTY AS DM05_QTY, CM12_DESC AS DM05_DESC, SM01_ACTV AS DM05_CODE, DM05A_ROUT AS DM05_ROUT, DM05A_SEQU AS DM05_SEQU, NULL AS DM05_BILLF, NULL AS DM05_BILLT, NULL AS DM05_TYPE, NULL AS DM05_DSTE, NULL AS DM05_TICKET, NULL AS DM05_UOM, sm01_refn as DM05_REFN, CM19_DESC, CM12_DESC, SM01_WONU, SM01_DATA, CASE WHEN ISNULL(DM05A_QTY,0) = 0 THEN DM05A_AMNT ELSE DM05A_AMNT/DM05A_QTY END AS DM05_UPRICE, NULL AS LM02_BLAD, NULL AS LM02_PORD, NULL AS LM02_CARR, NULL AS LM02_NOT1, NULL AS LM02_NOT2, NULL AS LM04_AUX2, NULL AS SCH " +
                        @" FROM (SELECT * FROM dm05a_tmp" + sDM01Tbl + sDM05WhereClause.Replace("DM05", "DM05A") + ")dm05a " +
                        @" LEFT OUTER JOIN sm01 ON DM05A_TDTE=SM01_DATE AND DM05A_ROUT=SM01_ROUT AND DM05A_SEQU=SM01_SEQU LEFT OUTER JOIN cm12 ON SM01_ACTV=CM12_CODE " +
                        @" LEFT OUTER JOIN cm19 ON SM01_ARATEID = CM19_ID WHERE DM05A_AMNT <> 0 or (DM05A_AMNT = 0 and SM01_WONU IS NOT NULL AND SM01_WONU > 0 ) " +
                        @" UNION ALL " +
                        @" SELECT 'A' AS DM05_RECTYPE, '1' AS DM05_SORT, DM05_LINK, DM05_SSIT, DM05_SERV, DM05_TDTE, DM05_AMNT, DM05_QTY, CM12_DESC AS DM05_DESC, DM05_CODE," +
                @"	NULL AS DM05_ROUT, NULL AS DM05_SEQU, NULL AS DM05_BILLF, NULL AS DM05_BILLT, NULL AS DM05_TYPE, NULL" +
                @"	AS DM05_DSTE, NULL AS DM05_TICKET, NULL AS DM05_UOM, DM05_REFN, CM19_DESC + '(' + CAST(counter as VARCHAR(3)) + ')' AS CM19_DESC, CM12_DESC  + '(' + CAST(counter as VARCHAR(3)) + ')' AS CM12_DESC, NULL AS SM01_WONU, NULL AS SM01_DATA, 0 AS DM05_UPRICE," +
                        @" NULL AS LM02_BLAD, NULL AS LM02_PORD, NULL AS LM02_CARR, NULL AS LM02_NOT1, NULL AS LM02_NOT2, NULL AS LM04_AUX2, NULL AS SCH " +
                        @" FROM ( SELECT MAX(DM05_TDTE) AS DM05_TDTE, COUNT(DM05_LINK) AS counter, SUM(DM05_QTY) as DM05_QTY, SUM(DM05_AMNT) AS DM05_AMNT, DM05_SSIT, DM05_CODE, DM05_SERV, DM05_LINK, CM19_DESC, CM12_DESC, DM05_REFN " +
                        @" FROM (SELECT DM05A_LINK AS DM05_LINK, DM05A_TDTE AS DM05_TDTE, CM12_DESC, DM05A_QTY AS DM05_QTY, DM05A_AMNT AS DM05_AMNT, SM01_SITE AS DM05_SSIT, SM01_ACTV AS DM05_CODE, SM01_SERV AS DM05_SERV, CM19_DESC, SM01_REFN AS DM05_REFN " +
                        @" FROM (SELECT dm05a_tmp.* FROM (SELECT * FROM DM05A_TMP" + sDM01Tbl + sDM05WhereClause.Replace("DM05", "DM05A") + ")DM05A_TMP " +
                        @" LEFT OUTER JOIN SM01 ON DM05A_TDTE = SM01_DATE AND DM05A_ROUT = SM01_ROUT AND DM05A_SEQU = SM01_SEQU " +
                        @" WHERE DM05A_AMNT = 0 and (SM01_WONU IS NULL or SM01_WONU = 0) " +
                        @" )DM05A_tmp LEFT OUTER JOIN SM01 ON DM05A_TDTE = SM01_DATE AND DM05A_ROUT = SM01_ROUT AND DM05A_SEQU = SM01_SEQU LEFT OUTER JOIN CM12 ON SM01_ACTV = CM12_CODE" +
                        @" LEFT OUTER JOIN cm19 ON SM01_ARATEID = CM19_ID)LL GROUP BY DM05_SSIT, DM05_CODE, DM05_SERV, DM05_LINK, CM19_DESC, CM12_DESC, DM05_REFN)AA)" +
                        @" UNION ALL (SELECT 'B' AS DM05_RECTYPE, '2' AS DM05_SORT, DM05B_LINK AS DM05_LINK, CM19_SITE AS DM05_SSIT, CM19_SERV AS DM05_SERV, DM05B_TDTE AS DM05_TDTE, DM05B_AMNT AS DM05_AMNT, DM05B_QTY AS DM05_QTY, CM19_DESC AS DM05_DESC, CM19_ACTV AS DM05_CODE, NULL AS DM05_ROUT, NULL AS DM05_SEQU, DM05B_BILLF AS DM05_BILLF, DM05B_BILLT AS DM05_BILLT, NULL AS DM05_TYPE, NULL AS DM05_DSTE, NULL AS DM05_TICKET, NULL AS DM05_UOM, '' AS DM05_REFN, CM19_DESC, CM12_DESC, NULL AS SM01_WONU, NULL AS SM01_DATA, CASE WHEN CM19_RATE IS NOT NULL THEN CM19_RATE ELSE CM12_RATE END AS DM05_UPRICE, NULL AS LM02_BLAD, NULL AS LM02_PORD, NULL AS LM02_CARR, NULL AS LM02_NOT1, NULL AS LM02_NOT2, NULL AS LM04_AUX2, NULL AS SCH " +
                        @" FROM (SELECT * FROM dm05b_tmp" + sDM01Tbl + sDM05WhereClause.Replace("DM05", "DM05B") + ")dm05b " +
                        @" LEFT OUTER JOIN cm19 ON DM05B_ARATEID = CM19_ID LEFT OUTER JOIN cm12 ON CM19_ACTV = CM12_CODE) " +
                        @" UNION ALL (SELECT 'FT' AS DM05_RECTYPE, '5' AS DM05_SORT, DM05FT_LINK AS DM05_LINK, DM05FT_SSIT AS DM05_SSIT, DM05FT_SERV AS DM05_SERV, DM05FT_TDTE AS DM05_TDTE, DM05FT_AMNT AS DM05_AMNT, DM05FT_QTY AS DM05_QTY, CM20_DESC AS DM05_DESC, DM05FT_CODE AS DM05_CODE, NULL AS DM05_ROUT, NULL AS DM05_SEQU, NULL AS DM05_BILLF, NULL AS DM05_BILLT," +
                @"CM20_TYPE AS DM05_TYPE, NULL AS DM05_DSTE, NULL AS DM05_TICKET, NULL AS DM05_UOM, '' AS DM05_REFN," +
                @"NULL AS CM19_DESC, NULL AS CM12_DESC, NULL AS SM01_WONU, NULL AS SM01_DATA, 0.00 AS DM05_UPRICE, NULL AS LM02_BLAD, NULL AS LM02_PORD, NULL AS LM02_CARR, NULL AS LM02_NOT1, NULL AS LM02_NOT2, NULL AS LM04_AUX2, NULL AS SCH " +
						@" FROM (SELECT * FROM dm05ft_tmp" + sDM01Tbl + sDM05WhereClause.Replace("DM05", "DM05FT") + ")dm05ft " +
						@" LEFT OUTER JOIN cm20 ON DM05FT_CODE=CM20_CODE) " +
						@" UNION ALL (SELECT 'L' AS DM05_RECTYPE, '3' AS DM05_SORT, DM05L_LINK AS DM05_LINK, LM02_SITE AS DM05_SSIT, LM02_SERV AS DM05_SERV, DM05L_TDTE AS DM05_TDTE, DM05L_AMNT AS DM05_AMNT, DM05L_QTY AS DM05_QTY, LM04_DESC AS DM05_DESC, LM02_MATL AS DM05_CODE, NULL AS DM05_ROUT, NULL AS DM05_SEQU, NULL AS DM05_BILLF, NULL AS DM05_BILLT, NULL AS DM05_TYPE, DM05L_DSTE AS DM05_DSTE, DM05L_TICK AS DM05_TICKET, ISNULL(LM02_BUOM, LM02_DUOM) AS DM05_UOM, '' AS DM05_REFN, NULL AS CM19_DESC, NULL AS CM12_DESC, NULL AS SM01_WONU, NULL AS SM01_DATA, CASE WHEN ISNULL(LM02_UCHG,0) <> 0 THEN LM02_UCHG ELSE CASE WHEN ISNULL(DM05L_QTY,0) = 0 THEN DM05L_AMNT ELSE DM05L_AMNT/DM05L_QTY END END AS DM05_UPRICE, LM02_BLAD, LM02_PORD, LM02_CARR, LM02_NOT1, LM02_NOT2, LM04_AUX2, NULL AS SCH " +
						@" FROM (SELECT * FROM dm05l_tmp" + sDM01Tbl + sDM05WhereClause.Replace("DM05", "DM05L") + ")DM05L " +
						@" LEFT OUTER JOIN lm02 ON DM05L_DTID=LM02_ID LEFT OUTER JOIN lm04 ON LM02_MATL=LM04_CODE) UNION ALL " +
                        @" (SELECT 'Z' AS DM05_RECTYPE, '4' AS DM05_SORT, DM05Z_LINK AS DM05_LINK, MT02_SITE AS DM05_SSIT, MT02_SERV AS DM05_SERV, DM05Z_TDTE AS DM05_TDTE, DM05Z_AMNT AS DM05_AMNT, DM05Z_QTY AS DM05_QTY, MT02_DESC0 + ' ' + MT02_DESC1 + ' ' + MT02_DESC2 + ' ' + MT02_DESC3 AS DM05_DESC, MT02_CODE AS DM05_CODE, NULL AS DM05_ROUT, NULL AS DM05_SEQU, NULL AS DM05_BILLF, NULL AS DM05_BILLT, NULL AS DM05_TYPE, NULL AS DM05_DSTE, NULL AS DM05_TICKET, NULL AS DM05_UOM, DM05Z_REFN AS DM05_REFN, NULL AS CM19_DESC, NULL AS CM12_DESC, NULL AS SM01_WONU, NULL AS SM01_DATA, CASE WHEN ISNULL(DM05Z_QTY,0) = 0 THEN DM05Z_AMNT ELSE DM05Z_AMNT/ DM05Z_QTY END AS DM05_UPRICE, NULL AS LM02_BLAD, NULL AS LM02_PORD, NULL AS LM02_CARR, NULL AS LM02_NOT1, NULL AS LM02_NOT2, NULL AS LM04_AUX2, NULL AS SCH " +
                        @" FROM (SELECT * FROM dm05z_tmp" + sDM01Tbl + " WHERE " + sTermIdFilter.Replace("TBL", "DM05Z") + " DM05Z_REFN NOT LIKE 'SC%') dm05z_tmp " +
                        @" LEFT OUTER JOIN mt02 ON DM05Z_REFN = MT02_REFR " +
                        @" UNION ALL ";

            // The query string ends with "UNION ALL", so exactly one of the two SC surcharge
            // branches below must be appended to finish it.
            if (bSumSurcharges)
            {
                // Groups SC surcharge lines with a nonzero amount by site, code, service and
                // invoice link, summing quantity and amount. The row count goes into SCH, so four
                // surcharges print as MT00_DESC followed by "(4)". DM05_REFN is blanked so lines
                // with different references fall into one group. BTMP is matched on reference,
                // customer and billing site to supply site, code and service.
                strSQL += "SELECT 'Z' AS DM05_RECTYPE, '4' AS DM05_SORT, DM05_LINK, DM05_SSIT, DM05_SERV, DM05_TDTE, DM05_AMNT, DM05_QTY, '' AS DM05_DESC, " +
                   "DM05_CODE, NULL AS DM05_ROUT, NULL AS DM05_SEQU, NULL AS DM05_BILLF, NULL AS DM05_BILLT, NULL AS DM05_TYPE, NULL AS DM05_DSTE, NULL AS DM05_TICKET, " +
                   "NULL AS DM05_UOM, DM05_REFN, NULL AS CM19_DESC, NULL AS CM12_DESC, NULL AS SM01_WONU, NULL AS SM01_DATA, 0.00 AS DM05_UPRICE, NULL AS LM02_BLAD, " +
                   "NULL AS LM02_PORD, NULL AS LM02_CARR, NULL AS LM02_NOT1, NULL AS LM02_NOT2, NULL AS LM04_AUX2, '(' + CAST(counter as VARCHAR(3)) + ')' AS SCH FROM " +
                    "(SELECT MAX(DM05_TDTE) AS DM05_TDTE, COUNT(DM05_LINK) AS counter, SUM(DM05_QTY) as DM05_QTY, SUM(DM05_AMNT) AS DM05_AMNT, DM05_SSIT, DM05_CODE, DM05_SERV, DM05_LINK, DM05_REFN FROM " +
                    "(SELECT DM05Z_LINK AS DM05_LINK, CONVERT(VARCHAR(10), DM05Z_TDTE, 1) AS DM05_TDTE, DM05Z_QTY AS DM05_QTY, DM05Z_AMNT AS DM05_AMNT, BTMP_SSIT AS DM05_SSIT, BTMP_CODE AS DM05_CODE, BTMP_SERV AS DM05_SERV, " +
                    "'' AS DM05_REFN FROM (SELECT * FROM dm05z_tmp" + sDM01Tbl + " WHERE " + sTermIdFilter.Replace("TBL", "DM05Z") + " DM05Z_REFN LIKE 'SC%' AND DM05Z_AMNT <> 0) dm05z_tmp " +
                    @"LEFT OUTER JOIN DM01_tmp" + sDM01Tbl + " ON " + sTermIdFilter.Replace("TBL", "DM01") + "DM05Z_LINK = DM01_ID LEFT OUTER JOIN (SELECT * FROM BTMP" + sDM01Tbl + sBTMPTBLWhereClause + ")btmp ON DM05Z_REFN = " +
                    "BTMP_REFN AND BTMP_CUST = DM01_CUST AND BTMP_BSIT = DM01_SITE )Z GROUP BY DM05_SSIT, DM05_CODE, DM05_SERV, DM05_LINK, DM05_REFN)ZZ) ";
            }
            else
            {

                // Lists each SC surcharge line separately, with SCH null. When BTMP_DESC starts
                // with "SCH", up to 15 characters from its fifth position are used as an ID. If
                // BTMP_OWN is 1, the ID goes to SP04 and then SP01 for the name. If it is 2, the
                // ID goes to SP01LF. Otherwise BTMP_DESC itself is shown.
                strSQL += @"SELECT 'Z' AS DM05_RECTYPE, '4' AS DM05_SORT, DM05_LINK, DM05_SSIT, DM05_SERV, DM05_TDTE, DM05_AMNT, DM05_QTY, 
                         CASE WHEN BTMP_OWN = 1 THEN SP01_NAME ELSE SP01LF_NAME END AS DM05_DESC, DM05_CODE, 
                         NULL AS DM05_ROUT, NULL AS DM05_SEQU, NULL AS DM05_BILLF, NULL AS DM05_BILLT, NULL AS DM05_TYPE, NULL AS DM05_DSTE, 
                         NULL AS DM05_TICKET, NULL AS DM05_UOM, DM05_REFN, NULL AS CM19_DESC, NULL AS CM12_DESC, NULL AS SM01_WONU, NULL AS SM01_DATA, 0.00 AS DM05_UPRICE, 
                         NULL AS LM02_BLAD, NULL AS LM02_PORD, NULL AS LM02_CARR, NULL AS LM02_NOT1, NULL AS LM02_NOT2, NULL AS LM04_AUX2, NULL AS SCH 
                         FROM 
                         (SELECT DM05Z_LINK AS DM05_LINK, CONVERT(VARCHAR(10), DM05Z_TDTE, 1) AS DM05_TDTE, DM05Z_QTY AS DM05_QTY, DM05Z_AMNT AS DM05_AMNT, 
                         BTMP_SSIT AS DM05_SSIT, BTMP_CODE AS DM05_CODE, BTMP_SERV AS DM05_SERV, DM05Z_REFN AS DM05_REFN, SP01_NAME, 
                         CASE WHEN BTMP_DESC LIKE 'SCH%' THEN SP01LF_NAME ELSE BTMP_DESC END AS SP01LF_NAME , BTMP_OWN 
                         FROM (SELECT * FROM dm05z_tmp" + sDM01Tbl + " WHERE " + sTermIdFilter.Replace("TBL", "DM05Z") + " DM05Z_REFN LIKE 'SC%' AND DM05Z_AMNT <> 0) dm05z_tmp" +
                        @" LEFT OUTER JOIN DM01_tmp" + sDM01Tbl + " ON " + sTermIdFilter.Replace("TBL", "DM01") + "DM05Z_LINK = DM01_ID " +
                        @" LEFT OUTER JOIN (SELECT * FROM BTMP" + sDM01Tbl + sBTMPTBLWhereClause + @" AND BTMP_TYPE = 'Z')btmp ON DM05Z_REFN = BTMP_REFN AND BTMP_CUST = DM01_CUST AND BTMP_BSIT = DM01_SITE
                         LEFT OUTER JOIN SP04 ON SP04_ID = CASE WHEN BTMP_DESC LIKE 'SCH%' THEN SUBSTRING (BTMP_DESC, 5, 15) ELSE NULL END AND BTMP_OWN = 1
                         LEFT OUTER JOIN SP01 ON SP01_ID = SP04_LINK
                         LEFT OUTER JOIN SP01LF ON SP01LF_ID = CASE WHEN BTMP_DESC LIKE 'SCH%' THEN SUBSTRING (BTMP_DESC, 5, 15) ELSE NULL END AND BTMP_OWN = 2
                         )Z) ";
            }
            // Closes the detail union as D and joins it to the headers by link. Customer (cm03),
            // site (cm04) and service (cm05) data are left-joined, so detail rows remain even when
            // no match exists. cm14 is matched only for A and B rows and mt00 only for Z rows,
            // which feed the DM05_CODEDESC choice.
            strSQL += ") D ON DM05_LINK = M.DM01_ID" +

                    " LEFT OUTER JOIN cm03 ON DM01_CUST=CM03_CUST" +
                    " LEFT OUTER JOIN cm04 ON DM01_CUST=CM04_CUST AND DM05_SSIT=CM04_SITE" +
                    " LEFT OUTER JOIN cm05 ON DM01_CUST=CM05_CUST AND DM05_SSIT=CM05_SITE AND DM05_SERV=CM05_SERV" +
                    " LEFT OUTER JOIN cm14 ON CM05_TYPE=CM14_SERV AND D.DM05_CODE=CM14_ACTV AND (D.DM05_RECTYPE='A' OR D.DM05_RECTYPE='B')" +
                    " LEFT OUTER JOIN mt00 ON D.DM05_CODE=MT00_CODE AND D.DM05_RECTYPE='Z' )MM ";

            // The result table is named "DM05", and 7200 is passed with the query. The returned
            // set replaces the one created in the constructor.
            dataSet = dbCompany.GetDataSet(strSQL, "DM05", 7200);
            ReportDataSet = dataSet;
            return true;
        }
    }
}
