/*
 * Serves SOAP requests for the containers assigned to a customer account, optionally narrowed by
 * site and service. Both web methods check the authorization key first and return null when the
 * check fails. The second also selects the company database from a login company code before it
 * queries. Each turns the history flag into a bool and hands all filters to GetContainersDetails,
 * which builds one SQL SELECT and runs it on db_Company. ToSqlNumber renders every customer, site
 * and service filter as either a parsed integer or the word NULL before it is joined into the
 * query text.
 */
using System;
using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace WSCustomer.WSCust_AssignContainer
{
    /// <summary>
    /// Summary description for WS_AssignContainer
    /// </summary>
    [WebService(Namespace = "http://webservices.example", Description = "Web Service that request assigned container details based on Cust/Site/Serv", Name = "WS_AssignContainer")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class WS_AssignContainer : TxWebService.TxWebBase.TxWebBase
    {
        /// <summary>
        /// Sets the inherited melterenMethodGroup field to Container when each service instance is
        /// created.
        /// </summary>
        public WS_AssignContainer()
        {
            melterenMethodGroup = MethodGroup.Container;
        }

        /// <summary>
        /// sIncludeHF must be "true", in any case, or "1" to include history. Any other value
        /// is treated as false. A null value throws.
        /// </summary>
        [WebMethod
         (Description = @"
        <summary>Get listing of Assigned Containers for specified Customer Account, using Authentication Key.</summary>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='sSite'>Site Number [4 digits, unpadded]</param>
        <param name='sServ'>Service Number [3 digits, unpadded]</param>
        <param name='sIncludeHF'>Include History ['0' = Do Not Include History, '1' = Include History]</param>
        <returns>Returns listing of Assigned Containers for specified Customer Account
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CONTAINER No</term><description>Container Number</description></item>
        <item><term>CONTAINER TYPE</term><description>Container Type</description></item>
        <item><term>SIZE</term><description>Container Size</description></item>
        <item><term>LID TYPE</term><description>Lid Type</description></item>
        <item><term>LOCK</term><description>Lock  ['0' = Does Not Have Lock, '1' = Has Lock]</description></item>
        <item><term>ASSIGNED</term><description>Assigned Date</description></item>
        <item><term>RFID</term><description>RFID Number</description></item>
        <item><term>UNASSIGNED</term><description>Unassigned Date</description></item>
        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetContainers(string sCust, string sSite, string sServ, string sIncludeHF)
        {
            // A failed check returns null instead of a table, so callers must treat a null result
            // as refused.
            if (!IsAuthorized("~~"))
                return null;
            DataTable dtAssignContainer = new DataTable("AssignContainer");

            // The test does not trim, so " 1" or "true " with a space counts as false.
            dtAssignContainer = GetContainersDetails(sCust, sSite, sServ, (sIncludeHF.ToUpper().Equals("TRUE") || sIncludeHF.Equals("1") ? true : false));

            return dtAssignContainer;
        }

        [WebMethod
         (Description = @" 
        <summary>Get listing of Assigned Containers for specified Customer Account</summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='sSite'>Site Number [4 digits, unpadded]</param>
        <param name='sServ'>Service Number [3 digits, unpadded]</param>
        <param name='sIncludeHF'>Include History ['0' = Do Not Include History, '1' = Include History]</param>
        <returns>Returns listing of Assigned Containers for specified Customer Account
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CONTAINER No</term><description>Container Number</description></item>
        <item><term>CONTAINER TYPE</term><description>Container Type</description></item>
        <item><term>SIZE</term><description>Container Size</description></item>
        <item><term>LID TYPE</term><description>Lid Type</description></item>
        <item><term>LOCK</term><description>Lock  ['0' = Does Not Have Lock, '1' = Has Lock]</description></item>
        <item><term>ASSIGNED</term><description>Assigned Date</description></item>
        <item><term>RFID</term><description>RFID Number</description></item>
        <item><term>UNASSIGNED</term><description>Unassigned Date</description></item>
        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetContainersForComp(string sLoginComp, string sLoginUser, string sCust, string sSite, string sServ, string sIncludeHF)
        {
            if (!IsAuthorized("~~"))
                return null;

            // This must run before GetContainersDetails, because that method queries db_Company,
            // which this call sets up for the given company code.
            InitalizeCompDB(sLoginComp);
            DataTable dtAssignContainer = new DataTable("AssignContainer");

            // The flag rule is the same as in GetContainers: "1" or "true" in any case includes
            // history, and anything else excludes it.
            dtAssignContainer = GetContainersDetails(sCust, sSite, sServ, (sIncludeHF.ToUpper().Equals("TRUE") || sIncludeHF.Equals("1") ? true : false));

            return dtAssignContainer;
        }

        /// <summary>
        /// The customer filter is always applied. Site and service are added only when non-empty
        /// and not "0". For example, sCust "123", sSite "0", sServ "5" and bIncludeHF false give
        /// WHERE CI02_CUST = 123 AND CI02_SERV = 5 AND CI02_UDATE IS NULL.
        /// </summary>
        private DataTable GetContainersDetails(string sCust, string sSite, string sServ, bool bIncludeHF)
        {
            DataTable dtAssignContainer = null;

            // The LEFT OUTER JOIN to LIDTYPE keeps containers whose lid code has no match. Dates use
            // style 101, mm/dd/yyyy.
            string strSql = @"
                    SELECT CI02_UNIT AS [CONTAINER No], CD16_DESC AS [CONTAINER TYPE], CAST(CI01_SIZE AS VARCHAR(10))+' '+CD04_DESC AS SIZE, 
                    MELTEREN_DATA.dbo.LIDTYPE.LIDTYPE_DESC AS [LID TYPE],
                    CASE WHEN CI01_LOCK = 1 THEN 'Y' ELSE 'N' END AS LOCK,
                    CONVERT(varchar(20),CI02_ADATE,101) AS ASSIGNED, 
                    CI01_RFID AS RFID, CONVERT(varchar(20),CI02_UDATE,101) AS [UNASSIGNED]
                    FROM CI02 LEFT OUTER JOIN CI01 
                    ON CI01_UNIT = CI02_UNIT LEFT OUTER JOIN CM04 ON CI02_CUST = CM04_CUST AND CI02_SITE = CM04_SITE LEFT OUTER JOIN CD16 
                    ON CD16_CODE = CI01_TYPE LEFT OUTER JOIN CD04 ON CI01_UOM = CD04_CODE LEFT OUTER JOIN CM05 
                    ON CI02_CUST = CM05_CUST AND CI02_SITE = CM05_SITE AND CI02_SERV = CM05_SERV 
                    LEFT OUTER JOIN MELTEREN_DATA.dbo.LIDTYPE
                    ON MELTEREN_DATA.dbo.LIDTYPE.LIDTYPE_CODE = CI01_LIDS
                    WHERE CI02_CUST = " + ToSqlNumber(sCust);

            // "" or "0" means all sites. A non-numeric value such as "abc" passes this test and
            // becomes the condition CI02_SITE = NULL through ToSqlNumber. A null sSite throws on
            // Equals.
            if (!sSite.Equals("") && !sSite.Equals("0"))
                strSql += " AND CI02_SITE = " + ToSqlNumber(sSite);

            if (!sServ.Equals("") && !sServ.Equals("0"))
                strSql += " AND CI02_SERV = " + ToSqlNumber(sServ);

            // Rows with an unassigned date are history, so leaving them out keeps only containers
            // that are still assigned.
            if (!bIncludeHF)
            {
                strSql += " AND CI02_UDATE IS NULL";
            }

            // GetDataView returns a view, and the caller receives that view's underlying table.
            dtAssignContainer = db_Company.GetDataView(strSql, "CONTAINERS").Table;

            return dtAssignContainer;
        }

        /// <summary>
        /// long.TryParse accepts surrounding whitespace and a leading sign, so " 0042 " becomes
        /// "42" and "-7" stays "-7". Values such as "12a", "", null or numbers beyond the long
        /// range become "NULL". The returned text is always either digits with an optional minus
        /// sign, or NULL.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            long number;
            return long.TryParse(value, out number) ? number.ToString() : "NULL";
        }
    }//class
}//namespace
