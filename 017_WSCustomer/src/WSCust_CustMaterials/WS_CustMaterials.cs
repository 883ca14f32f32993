/*
 * Serves two SOAP web methods that return a customer's material rate rows as a DataTable, filtered
 * by customer, site and service number. Both methods check authorization first, turn the history
 * flag into a bool, and hand off to GetMaterialDetails. GetMaterialDetails picks one of four SQL
 * texts from two choices: current rates or full history, and account-level rows (no service) or
 * rows for one service. Each numeric input goes through SqlNumber before it is concatenated into
 * the SQL. GetMaterialsForComp also selects the company database before querying, because the
 * query runs on base.db_Company.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data;
using System.Data.SqlClient;
using TxWeb = TxWebService.TxWebBase;

namespace WSCustomer.WSCust_CustMaterials
{
    /// <summary>
    /// Web Service that request customer Material details based on Cust/Site/Serv
    /// </summary>

    [WebService(Namespace = "http://www.vendor-services.example", Name = "WS_CustMaterials",
    Description = "Web Service that request customer Material details based on Cust/Site/Serv")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class WS_CustMaterials : TxWebService.TxWebBase.TxWebBase
    {
        /// <summary>
        /// Sets the base-class field melterenMethodGroup to CustInvOut when an instance is
        /// constructed, so it holds that value before either web method body runs.
        /// </summary>
        public WS_CustMaterials()
        {
            melterenMethodGroup = TxWeb.TxWebBase.MethodGroup.CustInvOut;
        }

        /// <summary>
        /// Returns null when authorization fails; otherwise returns the table built by
        /// GetMaterialDetails. sIncludeHF must be non-null, because ToUpper is called on it before
        /// any other check.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Get listing of Materials for specified Customer Account, using Authentication Key.
        </summary>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='sSite'>Site Number [4 digits, unpadded]</param>
        <param name='sServ'>Service Number [3 digits, unpadded]</param>
        <param name='sIncludeHF'>Include History ['0' = Do Not Include History, '1' = Include History]</param>
        <returns>Returns listing of Materials for specified Customer Account
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>MATERIAL</term><description>Material</description></item>
        <item><term>RATE TYPE</term><description>Rate Type</description></item>
        <item><term>RATE</term><description>Rate</description></item>
        <item><term>UNIT</term><description>Rate Unit</description></item>
        <item><term>FACILITY</term><description>Facility Name</description></item>
        <item><term>MIN/MAX</term><description>Weight Cap Type</description></item>
        <item><term>CONSTRAINT</term><description>Constraint</description></item>
        <item><term>EFFECTIVE DATE</term><description>Effective Date</description></item>
        <item><term>MATERIAL CODE</term><description>Material Code</description></item>
        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]

        public DataTable GetMaterials(string sCust, string sSite, string sServ, string sIncludeHF)
        {

            // An unauthorized call ends here with a null result rather than an exception, and no
            // SQL is run.
            if (!IsAuthorized("~~"))
                return (null);

            DataTable ret = new DataTable("CustMaterials");

            // History is included only when sIncludeHF equals "1", or "TRUE" in any letter case.
            // Every other value returns current rates only.
            ret = this.GetMaterialDetails(sCust, sSite, sServ, (sIncludeHF.ToUpper().Equals("TRUE") || sIncludeHF.Equals("1") ? 1 : 0) == 1);
            return (ret);

        }

        /// <summary>
        /// Same result as GetMaterials, but first points the base class at the company named by
        /// sLoginComp. The rows therefore come from that company's database.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Get listing of Materials for specified Customer Account.
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='sSite'>Site Number [4 digits, unpadded]</param>
        <param name='sServ'>Service Number [3 digits, unpadded]</param>
        <param name='sIncludeHF'>Include History ['0' = Do Not Include History, '1' = Include History]</param>
        <returns>Returns isting of Materials for specified Customer Account
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>MATERIAL</term><description>Material</description></item>
        <item><term>RATE TYPE</term><description>Rate Type</description></item>
        <item><term>RATE</term><description>Rate</description></item>
        <item><term>UNIT</term><description>Rate Unit</description></item>
        <item><term>FACILITY</term><description>Facility Name</description></item>
        <item><term>MIN/MAX</term><description>Weight Cap Type</description></item>
        <item><term>CONSTRAINT</term><description>Constraint</description></item>
        <item><term>EFFECTIVE DATE</term><description>Effective Date</description></item>
        <item><term>MATERIAL CODE</term><description>Material Code</description></item>
        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetMaterialsForComp(string sLoginComp, string sLoginUser, string sCust, string sSite, string sServ, string sIncludeHF)
        {

            if (!IsAuthorized("~~"))
                return (null);

            // Must run before GetMaterialDetails, because the query is executed through
            // base.db_Company. Calling it after the query would leave the query running against
            // whatever company database was set before.
            InitalizeCompDB(sLoginComp);

            DataTable ret = new DataTable("CustMaterials");

            // History is included only when sIncludeHF equals "1", or "TRUE" in any letter case.
            // Every other value returns current rates only.
            ret = this.GetMaterialDetails(sCust, sSite, sServ, (sIncludeHF.ToUpper().Equals("TRUE") || sIncludeHF.Equals("1") ? 1 : 0) == 1);
            return (ret);

        }

        /// <summary>
        /// Builds the text for every number placed in the SQL, so that text is either a canonical
        /// integer or the SQL literal NULL. NumberStyles.Integer allows surrounding whitespace and
        /// a leading sign. For example, " 0042 " becomes "42" and "-7" stays "-7". "12a", null, and
        /// values outside the long range all give "NULL". Under standard SQL null rules, a
        /// comparison such as CM09_CUST = NULL matches no row, so bad input yields an empty table
        /// rather than an error.
        /// </summary>
        private static string SqlNumber(string sValue)
        {
            long lValue;
            return long.TryParse(sValue, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out lValue)
                ? lValue.ToString(System.Globalization.CultureInfo.InvariantCulture)
                : "NULL";
        }

        /// <summary>
        /// Chooses one of four queries. Without history, it keeps only the latest row that took
        /// effect before now for each group; with history, it keeps every row. An empty or "0"
        /// sServ selects account-level rows, where CM09_SERV is null; any other value selects rows
        /// for that service. Every query joins to lm04 for the material description and to cd04 for
        /// the unit text.
        /// </summary>
        private DataTable GetMaterialDetails(string sCust, string sSite, string sServ, bool bIncludeHF)
        {
            DataTable dtRet = null;
            string sqlQuery = "";


            // Current-rate path. Rows whose effective date is not earlier than GETDATE() are
            // excluded, so future-dated rates are not returned.
            if (!bIncludeHF)
            {
                // Only the exact strings "" and "0" mean no service. " 0" is not equal to "0", so
                // it takes the service branch, where SqlNumber turns it into 0 and the filter
                // becomes CM09_SERV = 0. A null sServ throws at Equals.
                if (sServ.Equals("") || sServ.Equals("0"))
                {
                    // Subquery D groups account-level rows by customer, site, service, material,
                    // unit and facility, and takes the greatest effective date before now. Joining
                    // back to cm09 on those keys plus that date recovers the full row. For
                    // example, a material with two past rows keeps only the later one. ISNULL on
                    // the service and facility keys lets null values match each other. The
                    // facility list is lm01 plus one extra row, '- All Facilities -', with a null
                    // code, so a null CM09_DSTE still joins. CM09_TYPE values other than null, '1'
                    // or '0' give a null MIN/MAX. Style 101 formats the date as mm/dd/yyyy. This
                    // query has no ORDER BY, so row order is not specified.
                    sqlQuery = @"
                                    SELECT 
                                     LM04_DESC as MATERIAL, CASE WHEN CM09_PRICETYPE = 'F' THEN 'Fixed' else 'Variable' end as [RATE TYPE],
                                    CM09_RATE AS RATE, CD04_DESC AS UNIT, LM01_NAME AS FACILITY, 
                                    case when CM09_TYPE is null then 'None' when CM09_TYPE = '1' then 'Maximum' when CM09_TYPE = '0' then 'Minimum' end as [MIN/MAX],
                                    CM09_CAP AS [CONSTRAINT], CONVERT(varchar(20),CM09_EFFD,101) AS [EFFECTIVE DATE], LM04_CODE as [MATERIAL CODE]
                                     FROM
                                     (  
                                     SELECT C.* FROM cm09 C  INNER JOIN (  SELECT CM09_CUST, CM09_SITE, CM09_SERV, CM09_MATL, 
                                     CM09_UOM, CM09_DSTE, MAX( CM09_EFFD ) AS CM09_EFFD  FROM cm09  
                                     WHERE (  CM09_CUST = " + SqlNumber(sCust) + @" AND CM09_SITE = " + SqlNumber(sSite) + @" AND CM09_SERV IS NULL  
                                     AND CM09_EFFD < GETDATE() )  
                                     GROUP BY CM09_CUST, CM09_SITE, CM09_SERV, CM09_MATL, CM09_UOM, CM09_DSTE  ) D  
                                     ON ( C.CM09_CUST = D.CM09_CUST AND C.CM09_SITE = D.CM09_SITE  
                                     AND ISNULL( C.CM09_SERV, 0 ) = ISNULL( D.CM09_SERV, 0 ) AND  
                                     C.CM09_MATL = D.CM09_MATL AND C.CM09_UOM = D.CM09_UOM AND 
                                     ISNULL( C.CM09_DSTE, '' ) = ISNULL( D.CM09_DSTE, '' ) 
                                     AND C.CM09_EFFD = D.CM09_EFFD ) 
                                     ) B
                                     INNER JOIN (SELECT NULL AS LM01_DSTE, '- All Facilities -' AS LM01_NAME, CAST( 1 AS BIT ) AS LM01_ACTIVE 
                                     UNION SELECT LM01_DSTE, LM01_NAME, LM01_ACTIVE FROM lm01
                                     ) DSTE
                                     ON ISNULL(B.CM09_DSTE,'') = ISNULL(DSTE.LM01_DSTE,'')
                                     INNER JOIN (select LM04_CODE, LM04_DESC from lm04) MAT
                                     ON MAT.LM04_CODE = B.CM09_MATL
                                     INNER JOIN (select CD04_CODE, cd04_desc from cd04) UOM
                                     ON UOM.CD04_CODE = B.CM09_UOM 
 
                                ";
                }
                else
                {
                    // Same latest-row-per-group logic, but limited to one service number. Service
                    // keys are compared directly, without ISNULL. Rows are ordered by material
                    // description, then by the formatted EFFECTIVE DATE text in descending order.
                    sqlQuery = @"
                                select LM04_DESC as MATERIAL, CASE WHEN CM09_PRICETYPE = 'F' THEN 'Fixed' else 'Variable' end as [RATE TYPE],
                                CM09_RATE AS RATE, CD04_DESC AS UNIT, LM01_NAME AS FACILITY, 
                                case when CM09_TYPE is null then 'None' when CM09_TYPE = '1' then 'Maximum' when CM09_TYPE = '0' then 'Minimum' end as [MIN/MAX],
                                CM09_CAP AS [CONSTRAINT], CONVERT(varchar(20),CM09_EFFD,101) AS [EFFECTIVE DATE], LM04_CODE as [MATERIAL CODE]
                                 from 
                                (
                                SELECT C.*  FROM cm09 C  
                                INNER JOIN (  SELECT CM09_CUST, CM09_SITE, CM09_SERV, CM09_MATL, CM09_UOM, MAX( CM09_EFFD ) AS CM09_EFFD, CM09_DSTE FROM cm09                                  
                                WHERE (  CM09_CUST = " + SqlNumber(sCust) + " AND CM09_SITE = " + SqlNumber(sSite);

                    // The service filter is appended on its own, so the value is always the
                    // SqlNumber output. A non-numeric sServ gives CM09_SERV = NULL, which returns
                    // no rows.
                    sqlQuery += " AND CM09_SERV = " + SqlNumber(sServ);

                    // Closes the WHERE clause with the cutoff before now, then the grouping and
                    // the join back on the latest date.
                    sqlQuery += @" AND CM09_EFFD < GETDATE() )  
                                GROUP BY CM09_CUST, CM09_SITE, CM09_SERV, CM09_MATL, CM09_UOM, CM09_DSTE  ) D  
                                ON ( C.CM09_CUST = D.CM09_CUST AND C.CM09_SITE = D.CM09_SITE 
                                AND C.CM09_SERV = D.CM09_SERV  AND C.CM09_MATL = D.CM09_MATL AND C.CM09_UOM = D.CM09_UOM 
                                AND C.CM09_EFFD = D.CM09_EFFD AND ISNULL( C.CM09_DSTE, '' ) = ISNULL( D.CM09_DSTE, '' ) )  
                                LEFT OUTER JOIN CM09 CC ON C.CM09_CUST = CC.CM09_CUST AND C.CM09_SITE = CC.CM09_SITE AND C.CM09_SERV = CC.CM09_SERV 
                                AND C.CM09_MATL = CC.CM09_MATL AND C.CM09_UOM = CC.CM09_UOM AND C.CM09_EFFD = CC.CM09_EFFD AND C.CM09_DSTE = CC.CM09_DSTE 
                                ) B
                                INNER JOIN (SELECT NULL AS LM01_DSTE, '- All Facilities -' AS LM01_NAME, CAST( 1 AS BIT ) AS LM01_ACTIVE 
                                UNION SELECT LM01_DSTE, LM01_NAME, LM01_ACTIVE FROM lm01
                                ) DSTE
                                ON ISNULL(B.CM09_DSTE,'') = ISNULL(DSTE.LM01_DSTE,'')
                                INNER JOIN (select LM04_CODE, LM04_DESC from lm04) MAT
                                ON MAT.LM04_CODE = B.CM09_MATL
                                INNER JOIN (select CD04_CODE, cd04_desc from cd04) UOM
                                ON UOM.CD04_CODE = B.CM09_UOM
                                ORDER BY MATERIAL,[EFFECTIVE DATE] DESC 
                                ";
                }
            }
            else
            {
                // History path. Every matching row is returned whatever its effective date,
                // including rows dated in the future.
                if (sServ.Equals("") || sServ.Equals("0"))
                {
                    // Returns all account-level rows (null service) for the customer and site.
                    // They are ordered by material code and by the raw datetime column in
                    // descending order, so within a material the newest rate comes first.
                    sqlQuery = @"
                                    select 
                                    LM04_DESC as MATERIAL, CASE WHEN CM09_PRICETYPE = 'F' THEN 'Fixed' else 'Variable' end as [RATE TYPE],
                                    CM09_RATE AS RATE, CD04_DESC AS UNIT, LM01_NAME AS FACILITY, 
                                    case when CM09_TYPE is null then 'None' when CM09_TYPE = '1' then 'Maximum' when CM09_TYPE = '0' then 'Minimum' end as [MIN/MAX],
                                    CM09_CAP AS [CONSTRAINT], CONVERT(varchar(20),CM09_EFFD,101) AS [EFFECTIVE DATE], LM04_CODE as [MATERIAL CODE]
                                    from
                                    (
                                    SELECT * 
                                    FROM cm09 
                                    WHERE CM09_CUST = " + SqlNumber(sCust) + @"
                                    AND CM09_SITE = " + SqlNumber(sSite) + @"
                                    AND CM09_SERV IS NULL 
                                    ) B
                                    INNER JOIN (SELECT NULL AS LM01_DSTE, '- All Facilities -' AS LM01_NAME, CAST( 1 AS BIT ) AS LM01_ACTIVE 
                                    UNION SELECT LM01_DSTE, LM01_NAME, LM01_ACTIVE FROM lm01
                                    ) DSTE
                                    ON ISNULL(CM09_DSTE,'') = ISNULL(DSTE.LM01_DSTE,'')
                                    INNER JOIN (select LM04_CODE, LM04_DESC from lm04) MAT
                                    ON MAT.LM04_CODE = CM09_MATL
                                    INNER JOIN (select CD04_CODE, cd04_desc from cd04) UOM
                                    ON UOM.CD04_CODE = CM09_UOM
                                    ORDER BY CM09_MATL, CM09_EFFD DESC
                                ";
                }
                else
                {
                    // Returns all rows for one service. The customer and site filter sits in a
                    // WHERE clause after the joins, so the service filter and ORDER BY can be
                    // appended to it.
                    sqlQuery = @"
                                select LM04_DESC as MATERIAL, CASE WHEN CM09_PRICETYPE = 'F' THEN 'Fixed' else 'Variable' end as [RATE TYPE],
                                CM09_RATE AS RATE, CD04_DESC AS UNIT, LM01_NAME AS FACILITY, 
                                case when CM09_TYPE is null then 'None' when CM09_TYPE = '1' then 'Maximum' when CM09_TYPE = '0' then 'Minimum' end as [MIN/MAX],
                                CM09_CAP AS [CONSTRAINT], CONVERT(varchar(20),CM09_EFFD,101) AS [EFFECTIVE DATE], LM04_CODE as [MATERIAL CODE]
                                FROM cm09  
                                INNER JOIN (SELECT NULL AS LM01_DSTE, '- All Facilities -' AS LM01_NAME, CAST( 1 AS BIT ) AS LM01_ACTIVE 
                                UNION SELECT LM01_DSTE, LM01_NAME, LM01_ACTIVE FROM lm01
                                ) DSTE
                                ON ISNULL(CM09_DSTE,'') = ISNULL(DSTE.LM01_DSTE,'')
                                INNER JOIN (select LM04_CODE, LM04_DESC from lm04) MAT
                                ON MAT.LM04_CODE = CM09_MATL
                                INNER JOIN (select CD04_CODE, cd04_desc from cd04) UOM
                                ON UOM.CD04_CODE = CM09_UOM
                                WHERE CM09_CUST = " + SqlNumber(sCust) + " AND CM09_SITE = " + SqlNumber(sSite);

                    sqlQuery += " AND CM09_SERV = " + SqlNumber(sServ);

                    // Sorts by material description, then by the formatted EFFECTIVE DATE text in
                    // descending order, as in the current-rate service query.
                    sqlQuery += " ORDER BY MATERIAL,[EFFECTIVE DATE] DESC";
                }
            }
            // Runs the chosen SQL on the company database set up in the base class and returns the
            // Table behind the resulting view, labeled "MATERIALS".
            dtRet = base.db_Company.GetDataView(sqlQuery, "MATERIALS").Table;
            return (dtRet);
        }
    }
}
