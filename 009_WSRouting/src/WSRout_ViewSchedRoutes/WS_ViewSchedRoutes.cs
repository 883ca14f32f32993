/*
 * Serves two SOAP web methods that return the scheduled routes for one date as a DataTable. Both
 * check authorization through the inherited IsAuthorized, then run the same query in
 * GetSchedRoutesDetails. The per-company variant first calls InitalizeCompDB with the supplied
 * company code, while GetSchedRoutes queries with whatever db_Company already holds. The query is
 * built from the date string, runs through db_Company, and comes back as eight display columns
 * ordered by route number.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data.SqlClient;
using TxWebService.TxWebBase;
using MelveZo;

namespace WSRouting.WSRout_ViewSchedRoutes
{
	/// <summary>
	/// Exposed as a SOAP service whose web methods each read an incoming token header before
	/// authorizing.
	/// </summary>
	[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
	[ToolboxItemAttribute(false)]
	[WebService(Namespace = "http://www.routing-service.example", 
		Description = "Web Service that displays scheduled routes details", 
		Name = "WS_ViewSchedRoutes")]
	public class WS_ViewSchedRoutes : TxWebService.TxWebBase.TxWebBase
	{
		public WS_ViewSchedRoutes()
		{
			// Assigned once at construction, and neither method in this class writes data.
			this.melterenMethodGroup = MethodGroup.ReadOnly;
		}

		/// <summary>
		/// Returns null when authorization fails. Otherwise it returns the query result for
		/// sRouteDate without switching the company context first.
		/// </summary>
		[WebMethod(Description=@"
        <summary>
        Get listing of Scheduled Routes, using Authentication Key.
        </summary>
        <param name='sRouteDate'>Route Date</param>
        <returns>Returns a list of Scheduled Routes
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>date</term><description>Route Date</description></item>
        <item><term>route no.</term><description>Route Number [4 digits]</description></item>
        <item><term>route desc</term><description>Route Description</description></item>
        <item><term>route type</term><description>Route Type</description></item>
        <item><term>truck</term><description>Vehicle</description></item>
        <item><term>driver</term><description>Driver</description></item>
        <item><term>helper</term><description>Helper</description></item>
        <item><term>status</term><description>Status ['Call Scheduled' or 'Scheduled']</description></item>
        </list>
        </returns>")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public DataTable GetSchedRoutes(string sRouteDate)
		{
			// Authorization comes first, so no SQL is built or run for a rejected caller.
			if(!IsAuthorized("~~")) return null;

			DataTable dt = new DataTable("SchedRoutes");
			
			dt = GetSchedRoutesDetails(sRouteDate);

			return dt;
		}

		/// <summary>
		/// Differs from GetSchedRoutes only in setting up the company through InitalizeCompDB
		/// before querying.
		/// </summary>
		[WebMethod(Description=@"
        <summary>
        Get listing of Scheduled Route
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <param name='sRouteDate'>Route Date</param>
        <returns>Returns a listing of Scheduled Routes
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>date</term><description>Route Date</description></item>
        <item><term>route no.</term><description>Route Number [4 digits]</description></item>
        <item><term>route desc</term><description>Route Description</description></item>
        <item><term>route type</term><description>Route Type</description></item>
        <item><term>truck</term><description>Vehicle</description></item>
        <item><term>driver</term><description>Driver</description></item>
        <item><term>helper</term><description>Helper</description></item>
        <item><term>status</term><description>Status ['Call Scheduled' or 'Scheduled']</description></item>
        </list>
        </returns>")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public DataTable GetSchedRoutesForComp(string sLoginComp,string sLoginUser, string sRouteDate)
		{
			if(!IsAuthorized("~~")) return null;

			// Runs after authorization and before GetSchedRoutesDetails, so the query goes through
			// db_Company with whatever this call sets up for sLoginComp.
			this.InitalizeCompDB(sLoginComp);

			DataTable dt = new DataTable("SchedRoutes");
			
			dt = GetSchedRoutesDetails(sRouteDate);

			return dt;
		}

		/// <summary>
		/// Builds one UNION query over two route sources for the given date and returns its rows as
		/// DataTable columns DATE, ROUTE No., ROUTE DESC., ROUTE TYPE, TRUCK, DRIVER, HELPER and
		/// STATUS.
		/// </summary>
		private DataTable GetSchedRoutesDetails(string sRouteDate)
		{
			string strSQL="";
            strSQL = @"
                        declare @date3 datetime set @date3='" + (sRouteDate ?? "").Replace("'", "''") + "' " + @" 
 
						SELECT CONVERT(varchar(20),ROUTE_DATE,101) AS [DATE], RM01_NUMB AS [ROUTE No.], RM01_DESC AS [ROUTE DESC.],
						CD14_DESC AS [ROUTE TYPE], RM01_TRUK AS [TRUCK], DRIVER_NAME AS [DRIVER], HELPER_NAME AS [HELPER], 
						ROUTE_STATUS AS [STATUS] FROM
						(
                        ( SELECT distinct (convert(varchar,rm01.TR03_date) + convert(varchar,rm03.rm03_rout)) as UniqueRoute,
                            RM01_NUMB,TR03_DATE, RM01_DESC, RM01_TYPE, RM01_TRUK,RM01_DRIV, RM01_HELP, RM01_NOTE, RM01_ACTIVE, RM01_SLID, RM01_calltime, 
                            rm01.TR03_DATE AS ROUTE_DATE, 'CALL SCHEDULED' AS ROUTE_STATUS, cd14.CD14_DESC, 
                            rm04_1.RM04_LNAM + ', ' + rm04_1.RM04_FNAM AS DRIVER_NAME, 
                            rm04_2.RM04_LNAM + ', ' + rm04_2.RM04_FNAM AS HELPER_NAME, 
                            cd14.CD14_FUELUOM, cd14.CD14_DISTUOM, cd14.CD14_VOLUOM, cd14.CD14_WEIGHTUOM, isnull(TR03_STAT,0) as TR03_STAT, 
                            rm04_1.RM04_ACTIVE, rm04_3.tr01_ACTIVE, rm04_2.RM04_ACTIVE as HELP_ACTIVE
                        FROM (  SELECT  DISTINCT RM01_NUMB,  case when tr03_truk is null then rm03_date else TR03_DATE end as tr03_date, RM01_DESC, RM01_TYPE, 
                                    CASE WHEN TR03_TRUK IS NULL THEN RM01_TRUK ELSE TR03_TRUK END RM01_TRUK, 
                                    CASE WHEN TR03_TRUK IS NULL THEN RM01_DRIV ELSE TR03_DRIV END AS RM01_DRIV, CASE WHEN TR03_TRUK IS NULL THEN RM01_HELP ELSE TR03_HELP END AS RM01_HELP, 
                                    RM01_NOTE, RM01_ACTIVE, RM01_SLID, RM01_CALLTIME, isnull(TR03_STAT,0) as TR03_STAT
                                FROM RM01 
                                INNER JOIN rm03 ON rm01.RM01_NUMB = rm03.RM03_ROUT AND RM03_QTY >= 0 AND CEILING( RM03_SEQU ) != RM03_SEQU 
                                LEFT OUTER JOIN TR03 ON RM01_NUMB = TR03_NUMB AND TR03_DATE = RM03_DATE AND TR03_DATE = @date3 
                             )rm01 
                        INNER JOIN cd14 ON rm01.RM01_TYPE = cd14.CD14_CODE 
                        INNER JOIN rm04 rm04_1 ON rm01.RM01_DRIV = rm04_1.RM04_NUMB 
                        INNER JOIN tr01 rm04_3 ON rm01.RM01_TRUK = rm04_3.TR01_NUMB 
                        LEFT OUTER JOIN rm04 rm04_2 ON rm01.RM01_HELP = rm04_2.RM04_NUMB 
                        INNER JOIN rm03 ON rm01.RM01_NUMB = rm03.RM03_ROUT AND RM03_QTY >= 0 AND CEILING( RM03_SEQU ) != RM03_SEQU  WHERE ( tr03_date = @date3 AND RM03_QTY >= 0 AND CEILING( RM03_SEQU ) != RM03_SEQU ) 
                                  AND ( rm01.RM01_NUMB NOT IN ( SELECT RM09_ROUT FROM rm09 WHERE RM09_DATE = @date3 ) ) 
                                  AND ( rm01.RM01_NUMB IN ( SELECT RM03_ROUT FROM rm03 WHERE RM03_DATE = @date3 ) )  )  

                        UNION 
                        
                        ( 
                            SELECT UniqueRoute,RM01_NUMB, TR03_DATE, RM01_DESC, RM01_TYPE, RM01_TRUK, RM01_DRIV, RM01_HELP, RM01_NOTE, RM01_ACTIVE, 
                                RM01_SLID, RM01_CALLTIME, ROUTE_DATE, ROUTE_STATUS, CD14_DESC, rm04_1.RM04_LNAM + ', ' + rm04_1.RM04_FNAM AS DRIVER_NAME, 
                                rm04_2.RM04_LNAM + ', ' + rm04_2.RM04_FNAM AS HELPER_NAME, CD14_FUELUOM, CD14_DISTUOM, CD14_VOLUOM, CD14_WEIGHTUOM, 
                                isnull(TR03_STAT,0) as TR03_STAT, rm04_1.RM04_ACTIVE, rm04_3.tr01_ACTIVE, rm04_2.RM04_ACTIVE as HELP_ACTIVE 
                            FROM (  SELECT '' as UniqueRoute, RM01_NUMB, TR03_DATE, RM01_DESC, RM01_TYPE, 
                                        CASE WHEN TR03_TRUK IS NULL THEN RM01_TRUK ELSE TR03_TRUK END AS RM01_TRUK, 
                                        CASE WHEN TR03_TRUK IS NULL THEN RM01_DRIV ELSE TR03_DRIV END AS RM01_DRIV, 
                                        CASE WHEN TR03_TRUK IS NULL THEN RM01_HELP ELSE TR03_HELP END AS RM01_HELP, 
                                        RM01_NOTE, RM01_ACTIVE, RM01_SLID, RM01_CALLTIME, r9.RM09_DATE AS ROUTE_DATE, 'SCHEDULED' AS ROUTE_STATUS, cd14.CD14_DESC, 
                                        cd14.CD14_FUELUOM, cd14.CD14_DISTUOM, cd14.CD14_VOLUOM, cd14.CD14_WEIGHTUOM, ISNULL(TR03_STAT,0) as TR03_STAT
                                    FROM rm01 
                                    INNER JOIN cd14 ON rm01.RM01_TYPE = cd14.CD14_CODE 
                                    INNER JOIN rm09 r9 ON rm01.RM01_NUMB = r9.RM09_ROUT 
                                    LEFT OUTER JOIN TR03 ON TR03_NUMB = RM01_NUMB AND TR03_DATE = RM09_DATE
                                 )AA 
                            INNER JOIN rm04 rm04_1 ON AA.RM01_DRIV = rm04_1.RM04_NUMB 
                            INNER JOIN tr01 rm04_3 ON AA.RM01_TRUK = rm04_3.TR01_NUMB  
                            LEFT OUTER JOIN rm04 rm04_2 ON AA.RM01_HELP = rm04_2.RM04_NUMB WHERE ( AA.ROUTE_DATE = @date3 ) 
                                 AND ( AA.RM01_NUMB IN ( SELECT RM03_ROUT FROM rm03 WHERE RM03_DATE = @date3 AND RM03_QTY >= 0 ) )  ) 
                            ) temp                            
                            ORDER BY RM01_NUMB
                            ";

            // GetDataView receives the table name SCHEDROUTES, and the Table behind the returned
            // view is what both web methods pass back.
            return db_Company.GetDataView(strSQL, "SCHEDROUTES").Table;
        }

	}
}
