/*
 * Builds and runs SQL Server text for billing and receivables: charge breakdown reports over
 * staging data, per-account balance totals, average days to pay, last payment dates, bill-to type
 * lookups, and rebuilding a terminal's working tables when its recorded database version differs.
 * The breakdown and account-total builders only return SQL, leaving execution to the caller, while
 * the other methods open their own Database connection and run their queries. All of them read
 * shared static state on User: the terminal ID, server credentials, the company database name and
 * the software type. VerifyUpdateDatabase drops the terminal-suffixed tables, recreates them from
 * base-table scripts and only then refreshes the billing procedures, so that order must be kept.
 */
#region Using Directives

using System;
using MelveZo.DBCreation;

#endregion

namespace MelveZo
{
    public static partial class CommonUtility
    {
        /// <summary>
        /// Returns one batch that copies this terminal's charge lines from the five shared staging
        /// tables into a session temp table, selects per-activity and per-category totals from it,
        /// and drops it again.
        /// </summary>
        public static string GenerateSQLForBreakDown()
        {
            // The @termID variable limits every staging table to this terminal's rows. The LEFT
            // OUTER JOINs keep lines whose code has no match in the lookup table, and those lines
            // get a null DM05_DESC. FT rows have no lookup table and take their description from
            // their own column.
            string sSQL = "DECLARE @termID varchar(10) SET @termID = '" + User.sTerminalID + "' " +
                          @"
                            CREATE TABLE #vDM05tmp_tbl (DM05_RECTYPE varchar(2), DM05_LINK int, DM05_AMNT decimal(18,2), DM05_CODE varchar(2), DM05_DESC varchar(50)) 
				            INSERT INTO #vDM05tmp_tbl 
				            SELECT 'A' AS DM05_RECTYPE, DM05A_LINK AS DM05_LINK, DM05A_AMNT AS DM05_AMNT, DM05A_CODE AS DM05_CODE, CM12_DESC AS DM05_DESC  
				            FROM (SELECT * FROM DM05A_TMP WHERE DM05A_TERMID = @termID)DM05A 
                            LEFT OUTER JOIN cm12 ON DM05A_CODE = CM12_CODE 
				            UNION ALL 
				            SELECT 'B' AS DM05_RECTYPE, DM05B_LINK AS DM05_LINK, DM05B_AMNT AS DM05_AMNT, DM05B_CODE AS DM05_CODE, CM12_DESC AS DM05_DESC  
				            FROM (SELECT * FROM DM05B_TMP WHERE DM05B_TERMID = @termID)DM05B 
                            LEFT OUTER JOIN cm12 ON DM05B_CODE = CM12_CODE 
				            UNION ALL 
				            SELECT 'FT' AS DM05_RECTYPE, DM05FT_LINK AS DM05_LINK, DM05FT_AMNT AS DM05_AMNT, DM05FT_CODE AS DM05_CODE, DM05FT_DESC AS DM05_DESC
				            FROM (SELECT * FROM DM05FT_TMP WHERE DM05FT_TERMID = @termID)DM05FT
				            UNION ALL 
				            SELECT  'L' AS DM05_RECTYPE, DM05L_LINK AS DM05_LINK, DM05L_AMNT AS DM05_AMNT, DM05L_CODE AS DM05_CODE, LM04_DESC AS DM05_DESC
				            FROM (SELECT * FROM DM05L_TMP WHERE DM05L_TERMID = @termID)DM05L 
                            LEFT OUTER JOIN lm04 ON DM05L_CODE = LM04_CODE 
				            UNION ALL 
				            SELECT 'Z' AS DM05_RECTYPE, DM05Z_LINK AS DM05_LINK, DM05Z_AMNT AS DM05_AMNT, DM05Z_CODE AS DM05_CODE, MT00_DESC AS DM05_DESC 
				            FROM (SELECT * FROM DM05Z_TMP WHERE DM05Z_TERMID = @termID)DM05Z 
                            LEFT OUTER JOIN MT00 ON DM05Z_CODE = MT00_CODE ";

            // First half of the union: one row per category and description, with Service Total
            // left null. The CASE turns each record type code into a readable category name.
            sSQL += "select (case dm05_rectype when 'A' then 'Service Charges' ";

            sSQL += "	when 'B' then 'Period Charges' ";
            sSQL += "	when 'L' then 'Disposal Charges' ";
            sSQL += "	when 'Z' then 'Miscellaneous Charges' ";
            sSQL += "	when 'FT' then 'Flat Rate Taxes' ";
            // isnull treats missing amounts as zero. The inner join with dm01_tmp keeps only lines
            // whose link matches a header present there. HAVING drops groups that net to zero, so
            // two lines of 10.00 and -10.00 under the same description produce no row.
            sSQL += "end) as [Service], dm05_desc as [Activity], sum(isnull(dm05_amnt, 0)) as [Activity Total], null as [Service Total] ";
            sSQL += "from #vdm05tmp_tbl ";
            sSQL += "inner join dm01_tmp on dm01_id = dm05_link ";
            sSQL += "group by dm05_rectype, dm05_desc having sum(isnull(dm05_amnt, 0)) <> 0 ";
            sSQL += "union all ";
            // Second half: one total row per category, with Activity and Activity Total null, so
            // both halves have the same four columns and can be joined with UNION ALL.
            sSQL += "select (case dm05_rectype when 'A' then 'Service Charge Total' ";
            sSQL += "	when 'B' then 'Period Charge Total' ";
            sSQL += "	when 'L' then 'Disposal Charge Total' ";
            sSQL += "	when 'Z' then 'Miscellaneous Charge Total' ";
            sSQL += "	when 'FT' then 'Flat Rate Taxes Total' ";
            sSQL += "end) as [Service], null as [Activity], null as [Activity Total], sum(isnull(dm05_amnt, 0)) as [Service Total] ";
            sSQL += "from #vdm05tmp_tbl ";
            sSQL += "inner join dm01_tmp on dm01_id = dm05_link ";
            sSQL += "group by dm05_rectype having sum(isnull(dm05_amnt, 0)) <> 0 ";
            // SQL Server sorts nulls first in ascending order, so activity rows (null Service
            // Total) come ahead of the category totals, and the totals follow from smallest to
            // largest. The trailing DROP removes the temp table in the same batch, so the session
            // can run the batch again.
            sSQL += "order by [Service Total] DROP TABLE #vdm05tmp_tbl ";

            return sSQL;
        }

        /// <summary>
        /// Same report as GenerateSQLForBreakDown, but it reads the per-terminal tables whose names
        /// end in the terminal ID, the ones VerifyUpdateDatabase creates, instead of filtering
        /// shared tables on a terminal column.
        /// </summary>
        public static string GenerateSQLForBreakDownTempTbl()
        {
            string sSQL = @" 
                            CREATE TABLE #vDM05tmp_tbl (DM05_RECTYPE varchar(2), DM05_LINK int, DM05_AMNT decimal(18,2), DM05_CODE varchar(2), DM05_DESC varchar(50)) 
				            INSERT INTO #vDM05tmp_tbl 
				            SELECT 'A' AS DM05_RECTYPE, DM05A_LINK AS DM05_LINK, DM05A_AMNT AS DM05_AMNT, DM05A_CODE AS DM05_CODE, CM12_DESC AS DM05_DESC  
				            FROM DM05A_TMP_" + User.sTerminalID + @" 
                            LEFT OUTER JOIN cm12 ON DM05A_CODE = CM12_CODE 
				            UNION ALL 
				            SELECT 'B' AS DM05_RECTYPE, DM05B_LINK AS DM05_LINK, DM05B_AMNT AS DM05_AMNT, DM05B_CODE AS DM05_CODE, CM12_DESC AS DM05_DESC  
				            FROM DM05B_TMP_" + User.sTerminalID + @" 
                            LEFT OUTER JOIN cm12 ON DM05B_CODE = CM12_CODE 
				            UNION ALL 
				            SELECT 'FT' AS DM05_RECTYPE, DM05FT_LINK AS DM05_LINK, DM05FT_AMNT AS DM05_AMNT, DM05FT_CODE AS DM05_CODE, DM05FT_DESC AS DM05_DESC
				            FROM DM05FT_TMP_" + User.sTerminalID + @" 
				            UNION ALL 
				            SELECT  'L' AS DM05_RECTYPE, DM05L_LINK AS DM05_LINK, DM05L_AMNT AS DM05_AMNT, DM05L_CODE AS DM05_CODE, LM04_DESC AS DM05_DESC
				            FROM DM05L_TMP_" + User.sTerminalID + @"
                            LEFT OUTER JOIN lm04 ON DM05L_CODE = LM04_CODE 
				            UNION ALL 
				            SELECT 'Z' AS DM05_RECTYPE, DM05Z_LINK AS DM05_LINK, DM05Z_AMNT AS DM05_AMNT, DM05Z_CODE AS DM05_CODE, MT00_DESC AS DM05_DESC 
				            FROM DM05Z_TMP_" + User.sTerminalID + @"
                            LEFT OUTER JOIN MT00 ON DM05Z_CODE = MT00_CODE ";

            sSQL += "select (case dm05_rectype when 'A' then 'Service Charges' ";
            sSQL += "	when 'B' then 'Period Charges' ";
            sSQL += "	when 'L' then 'Disposal Charges' ";
            sSQL += "	when 'Z' then 'Miscellaneous Charges' ";
            sSQL += "	when 'FT' then 'Flat Rate Taxes' ";
            sSQL += "end) as [Service], dm05_desc as [Activity], sum(isnull(dm05_amnt, 0)) as [Activity Total], null as [Service Total] ";
            sSQL += "from #vdm05tmp_tbl ";
            // The header join also targets the terminal-suffixed dm01_tmp table, so both halves
            // only see this terminal's headers.
            sSQL += "inner join dm01_tmp_" + User.sTerminalID + " on dm01_id = dm05_link ";
            sSQL += "group by dm05_rectype, dm05_desc having sum(isnull(dm05_amnt, 0)) <> 0 ";
            sSQL += "union all ";
            sSQL += "select (case dm05_rectype when 'A' then 'Service Charge Total' ";
            sSQL += "	when 'B' then 'Period Charge Total' ";
            sSQL += "	when 'L' then 'Disposal Charge Total' ";
            sSQL += "	when 'Z' then 'Miscellaneous Charge Total' ";
            sSQL += "	when 'FT' then 'Flat Rate Taxes Total' ";
            sSQL += "end) as [Service], null as [Activity], null as [Activity Total], sum(isnull(dm05_amnt, 0)) as [Service Total] ";
            sSQL += "from #vdm05tmp_tbl ";
            sSQL += "inner join dm01_tmp_" + User.sTerminalID + " on dm01_id = dm05_link ";
            sSQL += "group by dm05_rectype having sum(isnull(dm05_amnt, 0)) <> 0 ";
            sSQL += "order by [Service Total] DROP TABLE #vdm05tmp_tbl ";

            return sSQL;
        }

        /// <summary>
        /// Returns a batch that fills #vDM01_ACCTOTALS_tbl with the balance for one customer and
        /// site. Each header's total is its amount plus its type 'A' lines minus its type 'P'
        /// lines, with nulls counted as zero. For example, 100.00 with 20.00 of A and 50.00 of P
        /// gives 70.00. The batch neither selects nor drops the temp table, so the caller must read
        /// it in the same session. If no headers match, the table stays empty.
        /// </summary>
        public static string GetSqlScriptForvDM01_ACCTOTALSforSpecific(int iCustomer, int iSite)
        {
            string _sSql = "";
            _sSql = "DECLARE @cust int DECLARE @site int CREATE TABLE #vDM01_ACCTOTALS_tbl (DM01_CUST int, DM01_SITE int, ACCTOTAL decimal(18,2)) " +
                    "SET @cust = " + iCustomer.ToString() + " SET @site = " + iSite.ToString() + " " +
                    "INSERT INTO #vDM01_ACCTOTALS_tbl " +
                    "SELECT DM01_CUST, DM01_SITE, SUM(INVTOTAL) AS ACCTOTAL " +
                    "FROM (SELECT DM01_CUST, DM01_SITE, IsNull(IsNull(DM01_AMOUNT,0.00) + IsNull(P_TOTALA,0.00) - IsNull(P_TOTALP,0.00),0.00) AS INVTOTAL " +
                            "FROM (SELECT * FROM dm01 WHERE DM01_CUST = @cust AND DM01_SITE = @site) I " +
                            "LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALA FROM dm01p  WHERE DM01P_TYPE = 'A' GROUP BY DM01P_LINK) P ON (I.DM01_ID=P.DM01P_LINK) " +
                            "LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALP FROM dm01p  WHERE DM01P_TYPE = 'P' GROUP BY DM01P_LINK) Q ON (I.DM01_ID=Q.DM01P_LINK))AC " +
                    "GROUP BY DM01_CUST, DM01_SITE ";
            return _sSql;
        }

        /// <summary>
        /// Method will calculate Average Days to Pay.
        /// </summary>
        /// <param name="customer"></param>
        /// <param name="site"></param>
        /// <returns></returns>
        public static int GetAverageDaysToPay(int customer, int site)
        {
            // Each call opens its own connection to the company database named in
            // User.strDataBase_COMP.
            Database dbConnection = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);

            // When the customer's CM03_BILLTO is 1 or 2, the average uses the site 0 headers and
            // ignores the site argument. Otherwise it uses the given site. The inner join yields
            // one row per payment, so COUNT counts payments, not invoices. Both operands are
            // integers, so the division truncates: payments 10 and 15 days after their invoice
            // dates give 25 / 2 = 12. With no payments, SUM is null and the whole expression is
            // null.
            object result = dbConnection.ExecuteScalar("SELECT CASE WHEN CM03_BILLTO IN (1, 2) THEN " +
                                                        @" (SELECT SUM(DATEDIFF(D, DM01_DATE, DM01P_DATE)) / COUNT(DM01_ID) " +
                                                        @" FROM (SELECT DM01_ID, DM01_DATE FROM DM01 WHERE DM01_CUST = " + customer + " AND DM01_SITE = 0" +
                                                        @")DM01 " + //derive only header to check whether header has payments or not
                                                        @" INNER JOIN DM01P ON DM01_ID = DM01P_LINK AND DM01P_TYPE = 'P')" + //payments by header or site
                                                        @"  ELSE" +
                                                        @" (SELECT SUM(DATEDIFF(D, DM01_DATE, DM01P_DATE)) / COUNT(DM01_ID) " +
                                                        @" FROM (SELECT DM01_ID, DM01_DATE FROM DM01 WHERE DM01_CUST = " + customer + " AND DM01_SITE = " + site +
                                                        @")DM01 " +
                                                        @" INNER JOIN DM01P ON DM01_ID = DM01P_LINK AND DM01P_TYPE = 'P')" + //payments by header or site
                                                    @"  END FROM CM03 WHERE CM03_CUST = " + customer);
            // A null average (no matching payments) comes back as DBNull and is reported as 0
            // days.
            if (result == DBNull.Value)
                return 0;

            // The scalar is parsed through its string form, so it must be a whole number.
            return int.Parse(result.ToString());
        }

        /// <summary>
        /// Get last payment date.
        /// </summary>
        /// <param name="_number"></param>
        /// <returns></returns>
        public static DateTime GetLastPaymentDate_AR(int _number)
        {
            Database dbConnection = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);

            // Reads customer-level records only (CM11_SITE IS NULL). The descending order puts the
            // latest date first for the scalar read.
            object result = dbConnection.ExecuteScalar("SELECT CM11_DATE FROM cm11 WHERE CM11_CUST = " + _number + " AND CM11_SITE IS NULL ORDER BY CM11_DATE DESC");
            // A missing row gives null and a null date gives DBNull. Both map to
            // DateTime.MinValue, which callers can test for "no payment".
            if (result == null || result == DBNull.Value)
                return DateTime.MinValue;

            return (DateTime)result;
        }

        /// <summary>
        /// Get last payment date.
        /// </summary>
        /// <param name="customer"></param>
        /// <param name="site"></param>
        /// <returns></returns>
        public static DateTime GetLastPaymentDate_AR(int customer, int site)
        {
            Database dbConnection = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);

            // Site-level version of the lookup above. It matches CM11_SITE exactly, so
            // customer-level rows with a null site are never included.
            object result = dbConnection.ExecuteScalar("SELECT CM11_DATE FROM cm11 WHERE CM11_CUST = " + customer + " AND CM11_SITE = " + site + " ORDER BY CM11_DATE DESC");
            if (result == null || result == DBNull.Value)
                return DateTime.MinValue;

            return (DateTime)result;
        }

        /// <summary>
        /// Get Bill to options based on Company Flag.
        /// </summary>
        public static string GetBillToTypesSQL()
        {
            // Haul_iT and Manage_iT get every column. All other software types get the code plus
            // BILLTOTYPES_DESCW renamed to BILLTOTYPES_DESC, so consumers can bind the same column
            // name either way. Both queries are limited to codes 1 to 3.
            if (User.iHaulIt == (int)User.SoftwareType.Haul_iT || User.iHaulIt == (int)User.SoftwareType.Manage_iT)
            {
                return "SELECT * FROM BILLTOTYPES WHERE BILLTOTYPES_CODE IN (1, 2, 3)";
            }
            else
            {
                return "SELECT BILLTOTYPES_CODE, BILLTOTYPES_DESCW AS BILLTOTYPES_DESC FROM BILLTOTYPES WHERE BILLTOTYPES_CODE IN (1, 2, 3)";
            }
        }

        /// <summary>
        /// Get Bill to options based on Company Flag. True= Haulit
        /// </summary>
        /// <param name="isHaulIt">If true Hauluit</param>
        /// <returns></returns>
        public static string GetBillToTypesSQL(bool isHaulIt)
        {
            // Makes the same choice as the parameterless overload, but the caller supplies the
            // flag instead of it being derived from User.iHaulIt.
            if (isHaulIt)
            {
                return "SELECT * FROM BILLTOTYPES WHERE BILLTOTYPES_CODE IN (1, 2, 3)";
            }
            else
            {
                return "SELECT BILLTOTYPES_CODE, BILLTOTYPES_DESCW AS BILLTOTYPES_DESC FROM BILLTOTYPES WHERE BILLTOTYPES_CODE IN (1, 2, 3)";
            }
        }

        /// <summary>
        /// To update tables BTMP, BPRM, the terminal's temporary tables and Stored Procedures
        /// </summary>
        public static void VerifyUpdateDatabase()
        {
            // Uses the company the user is logged into.
            VerifyUpdateDatabase(User.strLoggedInCompanyCode);
        }

        /// <summary>
        /// To update tables BTMP, BPRM, the terminal's temporary tables and Stored Procedures
        /// </summary>
        /// <param name="companyCode"></param>
        public static void VerifyUpdateDatabase(string companyCode)
        {
            // The database name is built from the company code rather than taken from
            // User.strDataBase_COMP, so any company's database can be targeted.
            Database dbConnection = new Database(User.strServer, User.strUserId, User.strPassWord, "MELTEREN_" + companyCode + "_COMP");
            string sSql = "";
            // SPVS holds the last applied version string for each terminal. When there is no row
            // for this terminal, the result is null.
            object result = dbConnection.ExecuteScalar("SELECT SPVS_VERS FROM SPVS WHERE SPVS_TERM = '" + User.sTerminalID + "' ");

            // The expected version is the version number followed by the data, comp and logging
            // versions joined inside parentheses. For example, 2.0 with parts 1, 3 and 2 gives
            // "2.0(132)".
            string newDBVerion = DBUpdater.sVersionNumber + "(" + DBUpdater._db_data_version + DBUpdater._db_comp_version + DBUpdater._db_logging_version + ")";
            // The rebuild runs when the terminal has never been recorded or its stored string
            // differs in any character.
            if (result == null || result.ToString() != newDBVerion)
            {
                // Drops each of the eight terminal-suffixed tables that exists, so the CREATE
                // scripts below do not fail on a table left from an earlier version. sysobjects
                // with IsUserTable limits the check to user tables of that name.
                sSql = "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[BTMP_" + User.sTerminalID + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)" +
                                "\r\n                                BEGIN DROP TABLE BTMP_" + User.sTerminalID + " END ";
                sSql += "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[BPRM_" + User.sTerminalID + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)" +
                                "\r\n                                BEGIN DROP TABLE BPRM_" + User.sTerminalID + " END ";
                sSql += "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[dm01_tmp_" + User.sTerminalID + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)" +
                                "\r\n                                BEGIN DROP TABLE dm01_tmp_" + User.sTerminalID + " END ";
                sSql += "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[dm05a_tmp_" + User.sTerminalID + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)" +
                                "\r\n                                BEGIN DROP TABLE dm05a_tmp_" + User.sTerminalID + " END ";
                sSql += "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[dm05b_tmp_" + User.sTerminalID + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)" +
                                "\r\n                                BEGIN DROP TABLE dm05b_tmp_" + User.sTerminalID + " END ";
                sSql += "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[dm05ft_tmp_" + User.sTerminalID + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)" +
                                "\r\n                                BEGIN DROP TABLE dm05ft_tmp_" + User.sTerminalID + " END ";
                sSql += "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[dm05l_tmp_" + User.sTerminalID + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)" +
                                "\r\n                                BEGIN DROP TABLE dm05l_tmp_" + User.sTerminalID + " END ";
                sSql += "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[dm05z_tmp_" + User.sTerminalID + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)" +
                                "\r\n                                BEGIN DROP TABLE dm05z_tmp_" + User.sTerminalID + " END ";
                sSql += "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[gl01_tmp_" + User.sTerminalID + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)" +
                                "\r\n                                BEGIN DROP TABLE gl01_tmp_" + User.sTerminalID + " END ";

                // All eight conditional drops go to the server as one batch, before any table is
                // recreated.
                dbConnection.ExcuteSqlNonQuery(sSql);


                // CreateTableScript builds SQL whose scalar result is the CREATE script of the
                // named base table. The script is uppercased, then the bracketed table, index,
                // primary key and foreign key names get the terminal suffix, so the copy does not
                // collide with the base table or with other terminals. With terminal T1, [BTMP]
                // becomes [BTMP_T1] and [PK_BTMP... becomes [PK_BTMP_T1....
                sSql = (string)dbConnection.ExcuteScalar(CreateTableScript("BTMP"));
                sSql = sSql.ToUpper().Replace("[BTMP]", "[BTMP_" + User.sTerminalID + "]").Replace("[IX_BTMP", "[IX_BTMP_" + User.sTerminalID).
                                                Replace("[PK_BTMP", "[PK_BTMP_" + User.sTerminalID).Replace("[FK_BTMP", "[FK_BTMP_" + User.sTerminalID);
                dbConnection.ExecuteSqlNonQuery(sSql);


                sSql = (string)dbConnection.ExcuteScalar(CreateTableScript("BPRM"));
                // Same rename pattern for BPRM. Each table is created in its own call after its
                // script is fetched.
                sSql = sSql.ToUpper().Replace("[BPRM]", "[BPRM_" + User.sTerminalID + "]").Replace("[IX_BPRM", "[IX_BPRM_" + User.sTerminalID).
                                                Replace("[PK_BPRM", "[PK_BPRM_" + User.sTerminalID).Replace("[FK_BPRM", "[FK_BPRM_" + User.sTerminalID);
                dbConnection.ExecuteSqlNonQuery(sSql);


                sSql = (string)dbConnection.ExcuteScalar(CreateTableScript("dm01_tmp"));
                // The search patterns must be uppercase because the script was just uppercased.
                // The replacement names may be lowercase.
                sSql = sSql.ToUpper().Replace("[DM01_TMP]", "[dm01_tmp_" + User.sTerminalID + "]").Replace("[IX_DM01_TMP", "[IX_dm01_tmp_" + User.sTerminalID).
                                                Replace("[PK_DM01_TMP", "[PK_dm01_tmp_" + User.sTerminalID).Replace("[FK_DM01_TMP", "[FK_dm01_tmp_" + User.sTerminalID);
                dbConnection.ExecuteSqlNonQuery(sSql);


                sSql = (string)dbConnection.ExcuteScalar(CreateTableScript("dm05a_tmp"));
                // The dm05 staging copies created here are the tables that
                // GenerateSQLForBreakDownTempTbl reads through their terminal-suffixed names.
                sSql = sSql.ToUpper().Replace("[DM05A_TMP]", "[dm05a_tmp_" + User.sTerminalID + "]").Replace("[IX_DM05A_TMP", "[IX_dm05a_tmp_" + User.sTerminalID).
                                                Replace("[PK_DM05A_TMP", "[PK_dm05a_tmp_" + User.sTerminalID).Replace("[FK_DM05A_TMP_", "[FK_dm05a_tmp_" + User.sTerminalID);
                dbConnection.ExecuteSqlNonQuery(sSql);


                sSql = (string)dbConnection.ExcuteScalar(CreateTableScript("dm05b_tmp"));
                sSql = sSql.ToUpper().Replace("[DM05B_TMP]", "[dm05b_tmp_" + User.sTerminalID + "]").Replace("[IX_DM05B_TMP", "[IX_dm05b_tmp_" + User.sTerminalID).
                                                Replace("[PK_DM05B_TMP", "[PK_dm05b_tmp_" + User.sTerminalID).Replace("[FK_DM05B_TMP", "[FK_dm05b_tmp_" + User.sTerminalID);
                dbConnection.ExecuteSqlNonQuery(sSql);


                sSql = (string)dbConnection.ExcuteScalar(CreateTableScript("dm05ft_tmp"));
                sSql = sSql.ToUpper().Replace("[DM05FT_TMP]", "[dm05ft_tmp_" + User.sTerminalID + "]").Replace("[IX_DM05FT_TMP", "[IX_dm05ft_tmp_" + User.sTerminalID).
                                                Replace("[PK_DM05FT_TMP", "[PK_dm05ft_tmp_" + User.sTerminalID).Replace("[FK_DM05FT_TMP", "[FK_dm05ft_tmp_" + User.sTerminalID);
                dbConnection.ExecuteSqlNonQuery(sSql);


                sSql = (string)dbConnection.ExcuteScalar(CreateTableScript("dm05l_tmp"));
                sSql = sSql.ToUpper().Replace("[DM05L_TMP]", "[dm05l_tmp_" + User.sTerminalID + "]").Replace("[IX_DM05L_TMP", "[IX_dm05l_tmp_" + User.sTerminalID).
                                                Replace("[PK_DM05L_TMP", "[PK_dm05l_tmp_" + User.sTerminalID).Replace("[FK_DM05L_TMP", "[FK_dm05l_tmp_" + User.sTerminalID);
                dbConnection.ExecuteSqlNonQuery(sSql);


                sSql = (string)dbConnection.ExcuteScalar(CreateTableScript("dm05z_tmp"));
                // The Z staging table holds the miscellaneous charge lines in the breakdown
                // report.
                sSql = sSql.ToUpper().Replace("[DM05Z_TMP]", "[dm05z_tmp_" + User.sTerminalID + "]").Replace("[IX_DM05Z_TMP", "[IX_dm05z_tmp_" + User.sTerminalID).
                                                Replace("[PK_DM05Z_TMP", "[PK_dm05z_tmp_" + User.sTerminalID).Replace("[FK_DM05Z_TMP", "[FK_dm05z_tmp_" + User.sTerminalID);
                dbConnection.ExecuteSqlNonQuery(sSql);


                sSql = (string)dbConnection.ExcuteScalar(CreateTableScript("gl01_tmp"));
                // The gl01 copy keeps its uppercase name in the replacement. The rename pattern is
                // otherwise the same as for the other tables.
                sSql = sSql.ToUpper().Replace("[GL01_TMP]", "[GL01_TMP_" + User.sTerminalID + "]").Replace("[IX_GL01_TMP", "[IX_GL01_TMP_" + User.sTerminalID).
                                                Replace("[PK_GL01_TMP", "[PK_GL01_TMP_" + User.sTerminalID).Replace("[FK_GL01_TMP", "[FK_GL01_TMP_" + User.sTerminalID);
                dbConnection.ExecuteSqlNonQuery(sSql);


                // The procedure refresh is forced only when the terminal had no SPVS row at all. A
                // version mismatch alone passes false.
                bool forceUpdate = result == null;
                // This runs last, after every terminal table exists again, and receives the
                // expected version string computed above.
                UpdateBillingProcFromTemplate("DB_Comp_SP_Billing.txt", companyCode, forceUpdate, newDBVerion);
            }
        }
    }
}
