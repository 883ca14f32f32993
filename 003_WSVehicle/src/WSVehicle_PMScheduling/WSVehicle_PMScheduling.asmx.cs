/*
 * Exposes two SOAP web methods that return preventive-maintenance schedule rows for one PM code as
 * a DataTable. Both methods first call the inherited IsAuthorized and return null when it fails.
 * GetPMForComp also calls InitalizeCompDB with the caller's company code before querying. Each
 * then hands the code to PMSchedDetails, which builds a single SQL statement with the code
 * embedded as a quoted literal and runs it through the inherited db_Company object. The only
 * shared state is what the base class TxWebBase holds, such as db_Company and the method group set
 * in the constructor.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using TxWebService.TxWebBase;

namespace WSVehicle.WSVehicle_PMScheduling
{
    /// <summary>
    /// Summary description for WS_PMScheduling
    /// </summary>
    //====================================================================
    // WebMethods:
    //      1. GetPM(string sPMCode) [user's login]
    //      2. GetPMForComp(string sLoginComp, string sLoginUser, string sPMCode) [custom login]
    //
    // Private Functions:
    //      1. PMSchedDetails(sPMCode)  [private function that associates the sql statement
    //                                   to return list of PM schedules based on a specific PM Code)
    //                                   To be used in webmethod: GetPM(string sPMCode) and
    //                                   GetPMForComp(string sLoginComp, string sLoginUser, string sPMCode) ]
    //===================================================================
    [WebService(Namespace = "http://www.melteren.example", Description = "Web Service that displays PM Schedule details", Name = "WS_PMSched")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    public class WS_PMScheduling : TxWebBase
    {
        /// <summary>
        /// Tags the service with the base class's PMSchedule method group, stored in the inherited
        /// field before any web method on this instance runs.
        /// </summary>
        public WS_PMScheduling()
        {
            melterenMethodGroup = TxWebService.TxWebBase.TxWebBase.MethodGroup.PMSchedule;
        }

        #region TxWebBase methods
        /// <summary>
        /// To get PM schedules details
        /// </summary>
        /// <returns>Data table containg PM schedules details</returns>
        [WebMethod(Description = @"
        <summary>
                Get listing of Preventive Maintenance (PM) Schedules, using Authentication Key.
        </summary>
        <param name='sPMCode'>PM Schedule Code [2 characters]</param>
        <returns>
            Returns listing of PM Schedules with following fields: 
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>SCHEDULE</term><description>PM Schedule Code and Name [E.g. 'A1 - Oil Change']</description></item>
        <item><term>ASSET</term><description>Asset Number and Name [E.g. '1000 - Roll Off Truck']</description></item>
        <item><term>ASSET TYPE</term><description>Asset Type ['Vehicle' or 'Container']</description></item>
        <item><term>BRING IN DATE</term><description>Date to bring Asset in for repair</description></item>
        <item><term>REPAIR ORDER START DATE</term><description>Repair Order Start Date</description></item>
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token",
            Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]

        public DataTable GetPM(string sPMCode)
        {
            // A failed check ends the call with null rather than an empty table, so SOAP clients
            // must handle a null result; no query is built in that case.
            if (!IsAuthorized("~~"))//use login user & anonymous users
                return null;
            //else gets information from default login company

            DataTable dt = new DataTable("PMSched");
            // Queries whatever database db_Company already points at for this request, with no
            // company step first, unlike GetPMForComp.
            dt = PMSchedDetails(sPMCode);
            return dt;
        }

        /// <summary>
        /// To get PM schedule details using custom login credentials
        /// </summary>
        /// <param name="sLoginComp">Custom login company code</param>
        /// <param name="sLoginUser">Custom login user ID</param>
        /// <returns>Data table containg PM schedules details</returns>
        [WebMethod(Description = @" 
        <summary>
            Get listing of Preventive Maintenance (PM) Schedules
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <param name='sPMCode'>PM Schedule Code [2 characters]</param>
        <returns>
            Returns listing of PM Schedules with following fields: 
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>SCHEDULE</term><description>PM Schedule Code and Name [E.g. 'A1 - Oil Change']</description></item>
        <item><term>ASSET</term><description>Asset Number and Name [E.g. '1000 - Roll Off Truck']</description></item>
        <item><term>ASSET TYPE</term><description>Asset Type ['Vehicle' or 'Container']</description></item>
        <item><term>BRING IN DATE</term><description>Date to bring Asset in for repair</description></item>
        <item><term>REPAIR ORDER START DATE</term><description>Repair Order Start Date</description></item>
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token",
            Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetPMForComp(string sLoginComp, string sLoginUser, string sPMCode)
        {
            // Same guard as GetPM; because it comes first, an unauthorized call never reaches
            // InitalizeCompDB.
            if (!IsAuthorized("~~"))//use login user & anonymous users
                return null;

            // Must come before PMSchedDetails, because that method reads db_Company; this call
            // with sLoginComp is the only step that sets this method apart from GetPM.
            InitalizeCompDB(sLoginComp);//else gets information from custom login company
            DataTable dt = new DataTable("PMSched");
            dt = PMSchedDetails(sPMCode);
            return dt;
        }

        #endregion

        #region private functions
        /// <summary>
        /// Builds and runs the PM schedule query for one PM code and returns the resulting table;
        /// both web methods share it, so changing its columns changes both SOAP results.
        /// </summary>
        private DataTable PMSchedDetails(string sPMCode)
        {
            // Null becomes an empty string so Replace cannot throw, and every single quote is
            // doubled so the value stays inside the quoted SQL literal below; for example A'1
            // becomes A''1.
            string sSafePMCode = (sPMCode ?? "").Replace("'", "''");
            string strSQL;
            strSQL = "";
            // The innermost query yields one row per VS01 schedule and ro01 match, kept only for
            // trucks with TR01_MI=1 or containers with CI01_MI=1; openROCount is 1 when ro01_edte
            // is null, which also holds when the left join finds no repair order at all. The
            // middle level drops rows with openROCount 0, matches PM01_CODE exactly and groups
            // back to one row per schedule, summing the counts. The outer select keeps five
            // columns and formats both dates with style 101, mm/dd/yyyy.
            strSQL = @"
                        select SCHEDULE, VEHICLE as ASSET, AssetType as [ASSET TYPE], 
                        CONVERT(varchar(20),VS01_VINDATE,101) AS [BRING IN DATE],
                        CONVERT(varchar(20),VS01_ROSTARTDATE,101) AS [REPAIR ORDER START DATE] from 
                        (   
                        select VS01_ID, VS01_PM, VS01_VINDATE, VS01_ROSTARTDATE, VS01_RDAYS, VS01_MSG, VS01_EMAIL, VS01_RSHEET, VS01_TRUK,vs01_cont, TR01_EMAIL, SCHEDULE,  PM01_ACTIVE,
                        VEHICLE,IMMEDIATE, ONSTARTDATE,ONDAYBEFORESTART, TR01_ACTIVE, ci01_avbl, SUM(openROCount) as openROCount,
                        case when VS01_TRUK is not null then 'Vehicle' else 'Container' end as AssetType, PM01_CODE
                        from (
                                SELECT VS01_ID, VS01_PM, VS01_VINDATE, PM01_CODE,
                                    VS01_ROSTARTDATE, VS01_RDAYS, VS01_MSG, VS01_EMAIL, VS01_RSHEET, 
                                    VS01_TRUK, VS01_CONT, TR01_EMAIL, 
                                    PM01_CODE + ' - ' + PM01_NAME AS SCHEDULE,  
                                    PM01_ACTIVE,
                                    case when vs01_truk is not null then CAST(TR01_NUMB AS VARCHAR(10)) + ' - ' + TR01_DESC else ci01_unit + ' - ' + cd16_desc end AS VEHICLE, 
                                    CAST(CASE VS01_ROPRINTTYPE WHEN 1 THEN 1 ELSE 0 END AS BIT) AS IMMEDIATE,
                                    CAST(CASE VS01_ROPRINTTYPE WHEN 2 THEN 1 ELSE 0 END AS BIT) AS ONSTARTDATE,
                                    CAST(CASE VS01_ROPRINTTYPE WHEN 4 THEN 1 ELSE 0 END AS BIT) AS ONDAYBEFORESTART,
                                    TR01_ACTIVE, case when ro01_edte is null then 1 else 0 end as openROCount, CI01_AVBL
                                FROM VS01
                                INNER JOIN PM01 ON PM01_ID = VS01_PM
                                left outer JOIN TR01 ON TR01_NUMB = VS01_TRUK
                                left outer join ci01 on CI01_UNIT = vs01_cont
                                left outer join cd16 on CD16_CODE = CI01_TYPE
                                left outer join ro01 on vs01_id = ro01_vs01id
                                WHERE (TR01_MI=1 and VS01_TRUK IS NOT NULL) OR (VS01_CONT IS NOT NULL and CI01_MI=1)
                            )x
                        where openROCount > 0 and PM01_CODE = '" + sSafePMCode + @"'
                        group by VS01_ID, VS01_PM, VS01_VINDATE, VS01_ROSTARTDATE, VS01_RDAYS, VS01_MSG, VS01_EMAIL, VS01_RSHEET, VS01_TRUK, TR01_EMAIL, SCHEDULE,  PM01_ACTIVE,
                            VEHICLE,IMMEDIATE, ONSTARTDATE,ONDAYBEFORESTART, TR01_ACTIVE, vs01_cont, ci01_avbl, PM01_CODE
                        ) temp
                    ";

            // Runs the text on the inherited db_Company, passing PMSCHED as the second argument,
            // and returns the table behind the resulting DataView.
            return db_Company.GetDataView(strSQL, "PMSCHED").Table;
        }
        #endregion
    }
}
