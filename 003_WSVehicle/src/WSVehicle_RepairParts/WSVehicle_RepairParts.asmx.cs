/*
 * Exposes two SOAP web methods that search the parts master by a fragment of the part number and
 * return one row per matching part as a DataTable. GetParts and GetPartsForComp both check the
 * inherited IsAuthorized and return null when it fails. GetPartsForComp also calls InitalizeCompDB
 * with the given company code first. Both pass the search text to RepairPartDetails, which
 * assembles a fixed aggregate query, appends a LIKE filter built from the text and runs it through
 * the inherited db_Company. The class keeps no state of its own beyond the method group set in the
 * constructor.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using System.Web.Services;
using TxWebService.TxWebBase;

namespace WSVehicle.WSVehicle_RepairParts
{
    /// <summary>
    /// Summary description for WS_RepairParts
    /// </summary>
    //===================================================================================
    // WebMethods:
    //      1. GetParts(string sPartCode)   [user's login]
    //      2. GetPartsForComp(string sLoginComp, string sLoginUser, string sPartCode) [custom login]
    //
    // Private Functions:
    //      1. RepairPartDetails(sPartCode) [private function that associates the sql statement
    //                                   to return list of parts based on a specific inputted part)
    //                                   To be used in webmethod: GetParts(string sPartCode) and
    //                                   GetPartsForComp(string sLoginComp, string sLoginUser, string sPartCode) ]    
    //===================================================================================

    [WebService(Namespace = "http://www.melteren.example", Description = "Web Service that displays repair parts details", Name = "WS_RepairParts")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    public class WS_RepairParts : TxWebBase
    {
        /// <summary>
        /// Sets the inherited method group to PMSchedule before any web method on this instance
        /// runs.
        /// </summary>
        public WS_RepairParts()
        {
            melterenMethodGroup = TxWebService.TxWebBase.TxWebBase.MethodGroup.PMSchedule;
        }

        #region TxWebBase methods
        /// <summary>
        /// Get parts using user's login
        /// </summary>
        /// <param name="sPartCode">parts code</param>
        /// <returns>data table containing parts details</returns>
        [WebMethod(Description = @"
        <summary>
            Get listing of Part information by search parameter, using Authentication Key.
        </summary>
        <param name='sPartCode'>Part Number Search Parameter</param>
        <returns>
            Return listing of Part information with following fields:
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>PART No.</term><description>Part Number</description></item>
        <item><term>UOM.</term><description>Unit of Measure Description</description></item>
        <item><term>MIN.</term><description>Minimum On Hand</description></item>
        <item><term>MAX.</term><description>Maximum On Hand</description></item>
        <item><term>MIN. ORDER AMOUNT</term><description>Minimum Order Amount</description></item>
        <item><term>INITIAL QTY</term><description>Initial Quantity</description></item>
        <item><term>INITIAL COST</term><description>Initial Unit Price</description></item>
        <item><term>WARR. DIST</term><description>Warranty Distance</description></item>
        <item><term>WARR. DIST. UOM.</term><description>Warranty Distance UOM</description></item>
        <item><term>CORE VALUE</term><description>Core Value</description></item>
        <item><term>SUBSYSTEM</term><description>Subsystem Description (If multiple subsystems associated, return first value found)</description></item>
        <item><term>ACTIVE</term><description>Active Flag [E.g. 'Y' = active, 'N' = inactive]</description></item>
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token",
            Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetParts(string sPartCode)
        {
            // On a failed check the caller receives null, not an empty table, and no query is
            // built.
            if (!IsAuthorized("~~"))//use login user & anonymous users
                return null;
            //else gets information from default login company

            DataTable dt = new DataTable("Parts");
            // Searches whatever database db_Company already points at; unlike GetPartsForComp
            // there is no company step first.
            dt = RepairPartDetails(sPartCode);
            return dt;
        }

        /// <summary>
        /// Get parts using custom login
        /// </summary>
        /// <param name="sLoginComp">custom login company</param>
        /// <param name="sLoginUser">custom login user</param>
        /// <param name="sPartCode">part code</param>
        /// <returns>data table containing parts details</returns>
        [System.Web.Services.Protocols.SoapHeaderAttribute("token",
            Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [WebMethod(Description = @"
        <summary>
            Get listing of Part information by search parameter
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <param name='sPartCode'>Part Number Search Parameter</param>
        <returns>
            Return listing of Part information with following fields:
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>PART No.</term><description>Part Number</description></item>
        <item><term>UOM.</term><description>Unit of Measure Description</description></item>
        <item><term>MIN.</term><description>Minimum On Hand</description></item>
        <item><term>MAX.</term><description>Maximum On Hand</description></item>
        <item><term>MIN. ORDER AMOUNT</term><description>Minimum Order Amount</description></item>
        <item><term>INITIAL QTY</term><description>Initial Quantity</description></item>
        <item><term>INITIAL COST</term><description>Initial Unit Price</description></item>
        <item><term>WARR. DIST</term><description>Warranty Distance</description></item>
        <item><term>WARR. DIST. UOM.</term><description>Warranty Distance UOM</description></item>
        <item><term>CORE VALUE</term><description>Core Value</description></item>
        <item><term>SUBSYSTEM</term><description>Subsystem Description (If multiple subsystems associated, return first value found)</description></item>
        <item><term>ACTIVE</term><description>Active Flag [E.g. 'Y' = active, 'N' = inactive]</description></item>
        </list></returns>")]

        public DataTable GetPartsForComp(string sLoginComp, string sLoginUser, string sPartCode)
        {
            // The guard comes before InitalizeCompDB, so an unauthorized request never reaches
            // that call.
            if (!IsAuthorized("~~"))//use login user & anonymous users
                return null;

            // Has to precede RepairPartDetails, since that method reads db_Company; this call is
            // the only step that differs from GetParts.
            InitalizeCompDB(sLoginComp);//else gets information from custom login company
            DataTable dt = new DataTable("Parts");
            // sPartCode is passed unchanged; quote doubling and wildcard wrapping both happen
            // inside RepairPartDetails.
            dt = RepairPartDetails(sPartCode);
            return dt;
        }
        #endregion

        #region private functions
        /// <summary>
        /// Repair parts details
        /// </summary>
        /// <param name="sPartCode">parameter to search parts code</param>
        /// <returns>Data Table containing repair parts details</returns>
        private DataTable RepairPartDetails(string sPartCode)
        {
            // The statement is built in two parts: the fixed query below, and a WHERE clause added
            // afterwards that filters on PT01_NUMBER as exposed through the temp alias. In the
            // outer select ACTIVE is Y only when PT01_ACTIVE equals 1, so 0 or null both give N.
            string strSQL = "" ;
            // The inner query joins each part to its unit of measure with an inner join, so a part
            // whose PT01_UOM has no CD04 row is left out; it joins type and subsystem descriptions
            // with left joins. Derived table A stacks per-part row counts from RO03, RT03 and
            // VE02, so one part can match several rows; the GROUP BY folds them into one and SUM
            // gives NUM, so 2 RO03 rows and 5 RT03 rows give 7. ADJ takes, per part, the type R
            // PT03 row with the lowest PT03_ID for INITIAL QTY and INITIAL COST, which stay null
            // when none exists.
            strSQL = @"
                            SELECT PT01_NUMBER AS [PART No.], PT01_DESC AS NAME, CD46_DESC AS [PART TYPE], CD04_DESC AS [UOM.],
                              PT01_MIN AS [MIN.], PT01_MAX AS [MAX.], PT01_OQTY AS [MIN. ORDER AMOUNT], PT03_QTY AS [INITIAL QTY],
                              PT03_COST AS [INITIAL COST], pt01_dist AS [WARR. DIST], pt01_distuom AS [WARR. DIST. UOM.],
                              pt01_core AS [CORE VALUE], CD44_DESC AS [SUBSYSTEM], CASE WHEN PT01_ACTIVE = 1 THEN 'Y' ELSE 'N' END AS [ACTIVE]
                             FROM 
				            (
				            SELECT PT01_ID, PT01_NUMBER, PT01_DESC, ISNULL(PT01_TYPE, '') as PT01_TYPE, ISNULL(CD46_DESC, '- None -') as CD46_DESC,
                                PT01_UOM, PT01_MIN, PT01_MAX, PT01_OQTY, PT01_ACTIVE, ISNULL(PT01_LOC, '') AS PT01_LOC, CD04_DESC, PT01_AVGCOST,
                                SUM(ISNULL(A.NUM, 0)) AS NUM, ADJ.PT03_QTY, ADJ.PT03_COST, isnull(PT01_DIST,0) as pt01_dist, isnull(PT01_DISTUOM,'') as pt01_distuom, isnull(PT01_MONTHS,0) as pt01_months, 
                                isnull(PT01_CORE,0.00) as pt01_core, ISNULL(PT01_SUBS,'') as PT01_SUBS, CD44_DESC,isnull(PT03NUM,0) as PT03NUM, PT01_CCAT
                            FROM PT01
                            INNER JOIN CD04 ON CD04_CODE = PT01_UOM
                            LEFT OUTER JOIN CD46 ON CD46_CODE = PT01_TYPE
                            LEFT OUTER JOIN CD44 ON CD44_CODE = PT01_SUBS
                            LEFT OUTER JOIN (
                                SELECT RO03_PART AS PART, COUNT(*) AS NUM
                                FROM RO03 
                                GROUP BY RO03_PART
                                UNION ALL
                                SELECT RT03_PART AS PART, COUNT(*) AS NUM
                                FROM RT03
                                GROUP BY RT03_PART
                                UNION ALL
                                SELECT VE02_PARTNUM AS PART, COUNT(*) AS NUM
                                FROM VE02
                                GROUP BY VE02_PARTNUM
                            ) A ON A.PART = PT01_NUMBER
                            left outer join (   SELECT PT03_PARTID AS PART, COUNT(*) AS PT03NUM
                                                FROM PT03
                                                GROUP BY PT03_PARTID) b on b.PART = PT01_NUMBER
                            LEFT OUTER JOIN ( SELECT PT03.PT03_PARTID, PT03.PT03_QTY, PT03.PT03_COST 
                                                FROM PT03 
                                                INNER JOIN (SELECT PT03_PARTID, MIN(PT03_ID) AS PT03_ID FROM PT03 WHERE PT03_TYPE='R' GROUP BY PT03_PARTID
                                                ) A ON PT03.PT03_PARTID = A.PT03_PARTID AND PT03.PT03_ID = A.PT03_ID
                            ) ADJ ON ADJ.PT03_PARTID = PT01_NUMBER 
                            GROUP BY PT01_ID, PT01_NUMBER, PT01_DESC, PT01_TYPE, 
                                PT01_UOM, PT01_MIN, PT01_MAX, PT01_OQTY, PT01_ACTIVE, PT01_LOC, CD04_DESC,PT01_AVGCOST, PT03_QTY, PT03_COST, CD46_DESC, PT01_DIST, PT01_DISTUOM, 
                                PT01_MONTHS, PT01_CORE, PT01_SUBS, CD44_DESC, PT03NUM, PT01_CCAT                
                            ) temp
                      ";
            // Wraps the search text in % wildcards for a substring match, so 100 matches both 100
            // and A1005. Quotes are doubled as in the PM service, and null acts like an empty
            // string, giving the pattern %% that matches every non-null part number. A % or _
            // typed by the caller still acts as a wildcard. The fixed query text ends with a line
            // break, which keeps WHERE apart from the temp alias.
            strSQL = strSQL + "WHERE PT01_NUMBER LIKE '%" + (sPartCode ?? "").Replace("'", "''") + "%'";

            // Runs the combined text on the inherited db_Company, passing Parts as the second
            // argument, and returns the table behind the resulting DataView.
            return db_Company.GetDataView(strSQL, "Parts").Table;
        }
        #endregion
    }

}
