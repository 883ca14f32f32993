/*
 * Builds the data for a vehicle master list Crystal report, either for one vehicle number or for a
 * filtered set of vehicles. A constructor records the filter or the vehicle number and sets up the
 * report file, layout object, data set and margins. CustomizeReport then fills the report's
 * display parameters, composes a SQL statement and replaces ReportDataSet with the rows read
 * through dbCompany. When the logged-in company is not transferrable, or a single vehicle is asked
 * for, one query reads the current database and works out the latest hour and odometer readings
 * and the repair cost per hour. Otherwise the per-company query text is combined by
 * CommonUtility.UnionQuery and grouped by vehicle number. FormatReasonList turns the reason code
 * text into a SQL IN list, and the vehicle type is quote-escaped before it is spliced into the
 * WHERE clause.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MelveZo;
using TxReport.ReportBase;

namespace TxReport.ReportVehicleMasterList
{
    /// <summary>
    /// Report whose settings come from its constructor and whose data is loaded only when
    /// CustomizeReport runs.
    /// </summary>
    public class Report_VehicleMasterList : ReportBase.TxReport
    {
        /// <summary>
        /// Company list shown in the Companies parameter and handed to CommonUtility.UnionQuery;
        /// the single-vehicle constructor leaves it null.
        /// </summary>
        private readonly string[] _companies;
        /// <summary>
        /// When false, only rows with TR01_ACTIVE = 1 are kept; when true, the reason code filter
        /// below may apply instead.
        /// </summary>
        private readonly bool _unusable;
        /// <summary>
        /// A value of 0 selects filter mode; any other value limits the report to that TR01_NUMB
        /// and takes the single-database query.
        /// </summary>
        private int _vehicle;
        /// <summary>
        /// Defaults to true, so a single-vehicle report never adds a reason code filter.
        /// </summary>
        private readonly bool _allUnusableCodes = true;
        /// <summary>
        /// Raw comma-separated reason codes, converted by FormatReasonList into the body of an IN
        /// list.
        /// </summary>
        private readonly String _unusableReasons = "";
        /// <summary>
        /// Defaults to empty, which means all types; two spaces is the value that selects vehicles
        /// with no type.
        /// </summary>
        private readonly String _vehicleType = "";

        /// <summary>
        /// Filter-mode constructor: it sets the shared report setup and stores every filter,
        /// leaving _vehicle at 0 so CustomizeReport builds a list report.
        /// </summary>
        public Report_VehicleMasterList(String vehicleType, bool includeUnusable, String unusableReasons, bool allUnusableCodes, string[] companies)
        {
            ReportFileName = "CrystalReport_VehicleMasterList.rpt";
            // The layout object and the typed data set are created here, but CustomizeReport later
            // replaces ReportDataSet with the data set read from the database.
            CrystalReport = new CrystalReport_VehicleMasterList();
            ReportDataSet = new Dataset_VehicleMasterList();
            bDefaultReport = CustReport.bDefault_ReportVehicleMasterList;
            RightMargin = 250;
            LeftMargin = 250;
            TopMargin = 250;
            BottomMargin = 250;
            ReportOrientation = TxReportOrientation.Portrait;

            _vehicleType = vehicleType; 
            _unusable = includeUnusable;
            _unusableReasons = unusableReasons;
            _allUnusableCodes = allUnusableCodes;
            _companies = companies;
        }

        /// <summary>
        /// Single-vehicle constructor: it repeats the report setup and stores only the vehicle
        /// number. The filter fields keep their initializers, so the report sees an empty type,
        /// excluded unusable vehicles, all codes and a null company list.
        /// </summary>
        public Report_VehicleMasterList(int VehicleNumber)
        {
            ReportFileName = "CrystalReport_VehicleMasterList.rpt";
            CrystalReport = new CrystalReport_VehicleMasterList();
            ReportDataSet = new Dataset_VehicleMasterList();
            bDefaultReport = CustReport.bDefault_ReportVehicleMasterList;
            RightMargin = 250;
            LeftMargin = 250;
            TopMargin = 250;
            BottomMargin = 250;

            ReportOrientation = TxReportOrientation.Portrait;

            _vehicle = VehicleNumber;
        }

        /// <summary>
        /// Sets the report parameters, builds the SQL for the chosen mode, runs it, and stores the
        /// result as ReportDataSet. It returns true once the data is loaded; exceptions from the
        /// database call are not caught here.
        /// </summary>
        public override bool CustomizeReport()
        {
            // In filter mode the companies are joined for display, so {"A","B"} shows as "A, B". A
            // single-vehicle report shows an empty string instead, because its _companies is null.
            if (_vehicle == 0)
            {
                SetDiscreteParameterValue("Companies", string.Join(", ", _companies));
            }
            else
            {
                SetDiscreteParameterValue("Companies", string.Join(", ", new string[] { }));
            }
            SetDiscreteParameterValue("Company", User.strLoggedInCompanyName);
            // Prints the user id followed by today's short date and the current short time, in the
            // current culture's format.
            SetDiscreteParameterValue("User Time", User.strUserId + " " +  DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());

            string sqlStatement;
            // Filters are appended to this text one at a time. Each step checks whether it still
            // equals "WHERE" to decide whether an AND is needed first, and an untouched "WHERE" is
            // never added to the statement.
            var criteria = "WHERE";
            // Doubles single quotes so the type can sit inside a SQL string literal; A'B becomes
            // A''B. A null type becomes an empty string.
            var escapedVehicleType = (_vehicleType ?? "").Replace("'", "''");
            // Computed once and used by whichever branch runs; for null or blank input it is an
            // empty string.
            var reasonList = FormatReasonList(_unusableReasons);
            var tat = new TxObjects.TxAssetTransfer();
            // The single-database query runs when the logged-in company is not transferrable, and
            // always for a single vehicle. Only filter mode with a transferrable company takes the
            // per-company union branch.
            if (tat.IsTransferrableComp(User.strLoggedInCompanyCode) == false 
                || _vehicle != 0)
            {
                // tr01a holds TR01 rows with TR01_MI = 1, joined to each truck's ME01 row with the
                // latest date, taking the highest ME01_ID on that date. Subquery x finds each
                // truck's latest date across ME01, RM05 and completed unvoided RO01 rows, and on
                // that date the reading with the highest odometer, then hour. Those readings are
                // the values reported as me01_endhour and me01_endodom. RO0304 totals parts and
                // labor cost per truck, and COSTPERHOUR divides that total by the current hour.
                // When that hour is zero or null it divides by the summed RM05 hours instead, and
                // otherwise uses 0; for example, a cost of 5000 over 250 hours gives 20. A
                // contract adjustment applies to each order: type 1 with amount 10 turns a 200
                // total into 220, while any other type adds 10 for 210.
                sqlStatement = @"select 
	                tr01a.tr01_numb,
	                TR01_DESC,
	                TR01_MAKE,
	                TR01_MODL,
	                TR01_YEAR,
	                TR01_NOTE,
	                x.CURRHOUR as me01_endhour,
	                x.CURRODOM as me01_endodom 
,CD13_DESC
,TR01_OUOM  
,TR01_LICN
,TR01_RDTE
,TR01_CST1
,TR01_CST2
,TR01_EMAIL
,TR01_PHONE
,tr01_ACTIVE
,TR01_GPS
,TR01_ODOMRO
,TR01_HOURRO
,TR01_VIN
,TR01_CAP
,TR01_CAPUOM
,TR01_MI
,FC02_DESC as TR01_FTYPE
,TR01_RETIDTE
,TR01_AXNUMB
,TR01_AXFRONTCAP
,TR01_AXREARCAP
,TR01_AXTANDEMTARE
,TR01_AXTANDEMTAREUOM
,TR01_LICWEIGHT
,TR01_MFRWEIGHT
,TR01_LGLPAYLOAD
,TR01_ENGMODEL
,TR01_ENGHP
,TR01_ENGSERIALNUMB
,TR01_TRANSMODEL
,TR01_CHASISMODEL
,TR01_CHASSERIALNUMB
,TR01_DTEINSERV
,TR01_EQUIPMAKE
,TR01_EQUIPYEAR
,TR01_AXTANDUMSPACING
,TR01_AXFRONTCAPUOM
,TR01_AXREARCAPUOM
,TR01_MFRWEIGHTUOM
,TR01_LGLPAYLOADUOM
,TR01_LICWEIGHTUOM
,TR01_PUMP
,TR01_PTOMake
,TR01_PTOModel
,TR01_AXRearRatio
,TR01_AXThirdCAP
,TR01_AXThirdCAPUOM
,TR01_AXThirdMake
,TR01_AXThirdModel 
,TR01_TRANSSERIAL
,TR01_PTOSERIAL
,TR01_PUMPSERIAL
,TR01_TARPMAKE
,TR01_TARPMODEL
,TR01_TARPSERIAL,  
	                CASE 
		                WHEN 
			                isnull(x.CURRHOUR,0) <> 0 
		                then 
			                PARTLABOLCOST/x.CURRHOUR 
		                else 
			                CASE 
				                WHEN 
					                isnull(rm05totalhours,0) <> 0 
				                THEN 
					                PARTLABOLCOST/rm05totalhours 
				                ELSE 
					                0 
			                END 
	                end AS COSTPERHOUR, 
	                case 
		                when 
			                TR01_REACODE is null 
		                then 
			                'Usable Vehicles' 
		                else 
			                TR01_REACODE + ' - ' + ltrim(CD15_DESC) 
	                end as UNUSABLE_DESC  
                from
                (	
	                select 
		                * 
	                from 
		                tr01
	                left outer join 
	                (	
		                select 
			                me01.*
		                from 
			                me01
		                inner join
		                (	
			                select 
				                max(me01_id) as me01_id,
				                me01.me01_date,
				                me01.me01_truk
			                from 
				                me01
			                inner join 
			                (
				                select 
					                me01_truk, 
					                max(me01_date) as me01_date 
				                from 
					                me01 
				                group by 
					                me01_truk
			                ) a on a.me01_truk = me01.me01_truk and a.me01_date = me01.me01_date
			                group by 
				                me01.me01_truk,
				                me01.me01_date
		                )me01IDs on me01IDs.me01_id=me01.me01_id
	                )b on tr01.tr01_numb=b.me01_truk
	                where 
		                tr01_mi=1
                ) tr01a 
                left outer join CD15 on TR01_REACODE = CD15_CODE
                left outer join FC02 on FC02_CODE=TR01_FTYPE 
                left outer join CD13 on CD13_CODE= TR01_TYPE 
                left outer join
                (	
	                select 
		                sum(datediff(hour, ISNULL(rm05_tim1, 0), ISNULL(rm05_tim2, 0)) ) as rm05totalhours, 
		                rm05_truk 
	                from 
		                rm05 
	                group by 
		                rm05_truk
                ) rm05a on rm05a.rm05_truk=tr01a.tr01_numb
                LEFT OUTER JOIN 
                (	
	                select 
		                SUM(PARTLABOLCOST) as partlabolcost, 
		                ro01_truk 
	                from
	                (
		                SELECT 
			                SUM
			                (
				                CASE 
					                WHEN 
						                RO01.RO01_CONUSE = 1 AND RO01.RO01_CONTYPE IS NOT NULL 
					                THEN 
						                CASE 
							                WHEN 
								                RO01.RO01_CONTYPE=1 
							                THEN 
								                (TOTALCOST * (1 + (RO01.RO01_CONAMT / 100.00)))
							                ELSE 
								                (TOTALCOST + RO01.RO01_CONAMT) 
						                END 
					                ELSE 
						                TOTALCOST 
				                END
			                ) AS PARTLABOLCOST, 
			                aa.RO01_TRUK, 
			                aa.RO01_ID
		                FROM 
		                (	
			                SELECT 
				                SUM(ISNULL(RO03_TCOST, 0)) AS TOTALCOST, 
				                RO01_TRUK, 
				                RO01_ID
			                FROM 
				                RO03 
			                LEFT OUTER JOIN RO01 ON RO01_ID=RO03_ROID
			                GROUP BY 
				                RO01_TRUK,
				                RO01_ID
			                UNION	
			                SELECT 
				                SUM( ISNULL(DATEDIFF(MINUTE, RO06_sTIM,RO06_ETIM) / 60.00, 0)* ISNULL(CD37_PROD, 0) * (isnull(dbo.fn_GetCost('EC01',RO04_MECH,RO01_SDTE),0.00))) AS TOTALCOST, 
				                RO01_TRUK, 
				                RO01_ID
			                FROM 
				                RO04
			                LEFT OUTER JOIN RO06 ON RO04_ID = RO06_LABORID
			                LEFT OUTER JOIN CD37 ON CD37_CODE=RO06_LCODE
			                LEFT OUTER JOIN RO01 ON RO01_ID=RO04_ROID
			                LEFT OUTER JOIN RM04 ON RM04_NUMB = RO04_MECH
			                GROUP BY 
				                RO01_TRUK,
				                RO01_ID
		                ) AA 
		                inner join ro01 on ro01.ro01_id=aa.ro01_id
		                GROUP BY 
			                aa.RO01_TRUK,
			                aa.RO01_ID
	                )bb 
	                group by 
		                RO01_TRUK
                ) RO0304 ON RO0304.RO01_TRUK=tr01a.tr01_numb
                left outer join 
                (	
	                select 
		                DISTINCT mostrecent.CURRHOUR, 
		                mostrecent.CURRODOM, 
		                TR01_NUMB
	                from 
		                tr01
	                left outer join 
	                (
		                select 
			                CD15_CODE 
		                from 
			                CD15 
		                where 
			                CD15_REPAIR=0 and CD15_TUCK=1
	                )cd15 on cd15.cd15_code=tr01.tr01_reacode 
	                left outer join 
	                (	
		                select 
			                r.* 
		                from 
		                (
			                select
				                MAX(y.currdate) as maxDate, 
				                y.truk 
			                from 
			                (
				                SELECT 
					                ME01_DATE AS CURRDATE, 
					                ME01_TRUK AS TRUK 
				                FROM 
					                ME01 
				                UNION
				                SELECT 
					                RM05_DATE AS CURRDATE, 
					                RM05_TRUK AS TRUK 
				                FROM 
					                RM05 
				                UNION
				                SELECT 
					                RO01_SDTE AS CURRDATE, 
					                RO01_TRUK AS TRUK 
				                FROM 
					                RO01 
				                WHERE 
					                RO01_VDATE IS NULL and RO01_EDTE IS NOT NULL
			                )y
			                group by 
				                y.TRUK
		                )z
		                inner join 
		                (
			                select 
				                * 
			                from 
			                (
				                select 
					                *, 
					                ROW_NUMBER() over (partition by truk, currdate order by truk,currdate, currodom desc,CURRHOUR desc) as rank2 
				                from
				                (
					                SELECT 
						                ME01_ENDODOM AS CURRODOM, 
						                ME01_ENDHOUR AS CURRHOUR, 
						                ME01_DATE AS CURRDATE, 
						                ME01_TRUK AS TRUK, 
						                1 AS ORIGIN, 
						                me01_id AS ID, 
						                row_number() over (partition by me01_truk,me01_date order by me01_endodom desc,me01_endhour desc) as [rank]  
					                FROM 
						                ME01 
					                UNION
					                SELECT 
						                RM05_ODM2 AS CURRODOM, 
						                RM05_ENDHOUR AS CURRHOUR, 
						                RM05_DATE AS CURRDATE, 
						                RM05_TRUK AS TRUK, 
						                2 AS ORIGIN, 
						                -1 AS ID,
						                row_number() over (partition by rm05_truk,rm05_date order by rm05_odm2 desc,rm05_endhour desc) as [rank]  
					                FROM 
						                RM05 
					                UNION
					                SELECT 
						                RO01_ODOM AS CURRODOM, 
						                RO01_HOUR AS CURRHOUR, 
						                RO01_SDTE AS CURRDATE, 
						                RO01_TRUK AS TRUK, 
						                0 AS ORIGIN,
						                ro01_id AS ID, 
						                row_number() over (partition by ro01_truk,ro01_sdte order by ro01_odom desc,ro01_hour desc) as [rank]  
					                FROM 
						                RO01 
					                WHERE 
						                RO01_VDATE IS NULL and RO01_EDTE IS NOT NULL
				                )x
				                where 
					                [rank]=1
			                )y where 
				                rank2=1
		                )r on r.CURRDATE = z.maxDate and r.TRUK = z.TRUK
	                )mostrecent on mostrecent.TRUK=TR01_NUMB or mostrecent.ID is null	 
                )x on x.TR01_NUMB = tr01a.tr01_numb";

                // VEHICLE TYPE
                if( !string.IsNullOrEmpty(_vehicleType) ) 
                {
                    // Two spaces is the value that selects untyped vehicles; it pairs with the
                    // ISNULL default in the criteria below.
                    if( _vehicleType == "  " )
                    {
                        SetDiscreteParameterValue("VehicleType", "No Vehicle Type");
                    }
                    else
                    {
                        SetDiscreteParameterValue("VehicleType", "Vehicle Type: " + _vehicleType );
                    }
                    if( criteria == "WHERE" )
                    {
                        // ISNULL maps a null TR01_TYPE to two spaces. A _vehicleType of "  "
                        // therefore gives WHERE ISNULL(tr01a.TR01_TYPE, '  ') = '  ', which
                        // matches vehicles with no type.
                        criteria = criteria + " ISNULL(tr01a.TR01_TYPE, '  ') = '"+ escapedVehicleType + "'";
                    }
                    else
                    {
                        criteria = criteria + " AND ISNULL(tr01a.TR01_TYPE, '  ') = '" + escapedVehicleType + "'";
                    }
                }
                else
                    SetDiscreteParameterValue("VehicleType", "All Vehicle Types");
                    
                // UNUSABLE INCLUSION
                if( _unusable )
                {
                    // This branch does not add the TR01_ACTIVE filter, so inactive vehicles can
                    // appear.
                    SetDiscreteParameterValue("IncludeUnusable", "Unusable Included");
                    if( ! _allUnusableCodes )
                    {
                        SetDiscreteParameterValue("AllUnusableCodes", "Specific Unusable Reasons");
                        if( criteria.Equals("WHERE"))
                        {
                            // Keeps usable vehicles, meaning those with a null reason code, plus
                            // those whose code is in the list. For example, "'AB', 12" gives
                            // tr01a.TR01_REACODE is null or tr01a.TR01_REACODE in ('AB',12).
                            criteria = criteria + " tr01a.TR01_REACODE is null or tr01a.TR01_REACODE in (" + reasonList + ")";
                        }
                        else
                        {
                            // The parentheses keep the OR inside one condition, so the vehicle
                            // type filter already in criteria applies to both alternatives.
                            criteria = criteria + " and (tr01a.TR01_REACODE is null or tr01a.TR01_REACODE in (" + reasonList + "))";
                        }
                    }
                    else
                    {
                        // No condition is added, so vehicles with any reason code are included.
                        SetDiscreteParameterValue("AllUnusableCodes", "All Unusable Reasons");
                    }
                }
                else
                {
                    SetDiscreteParameterValue("IncludeUnusable", "Unusable Not Included");
                    SetDiscreteParameterValue("AllUnusableCodes", "");
                    if( criteria.Equals("WHERE"))
                    {
                        // Excluding unusable vehicles is done through the active flag, not the
                        // reason code.
                        criteria += " tr01a.TR01_ACTIVE = 1";
                    }
                    else
                    {
                        criteria += " and tr01a.TR01_ACTIVE = 1";
                    }
                }
                // In single-vehicle mode the display parameters are blanked and criteria is
                // replaced entirely. This drops the TR01_ACTIVE filter added above, so an inactive
                // vehicle is still returned; vehicle 105 gives " where tr01a.TR01_NUMB=105".
                if( _vehicle != 0 )
                {
                    SetDiscreteParameterValue("IncludeUnusable", "");
                    SetDiscreteParameterValue("AllUnusableCodes", "");
                    SetDiscreteParameterValue("VehicleType", "");

                    criteria = " where tr01a.TR01_NUMB=" + _vehicle.ToString();
                }
                // The lowercase "where" set for a single vehicle also differs from "WHERE" here,
                // so its filter is appended too.
                if( criteria != "WHERE" )
                {
                    sqlStatement = sqlStatement + " " + criteria;
                }

                // Sorting by vehicle number is added last, after any WHERE clause.
                sqlStatement += " order by tr01a.tr01_numb";
            }
            else
            {
                // The outer select collapses the rows for each vehicle number into one. It takes
                // MAX of most columns and the SUM of COSTPERHOUR, and it reports tr01_ACTIVE and
                // TR01_MI as constant 0 bits. AT01_COMP comes from the AT01 join added in the
                // closing clauses.
                string selectQuery = @"SELECT 
	                    tr01_numb,
	                    MAX(TR01_DESC) as TR01_DESC,
	                    MAX(TR01_MAKE) as TR01_MAKE,
	                    MAX(TR01_MODL) as TR01_MODL,
	                    MAX(TR01_YEAR) as TR01_YEAR,
	                    MAX(TR01_NOTE) as TR01_NOTE,
	                    MAX(me01_endhour) as me01_endhour,
	                    MAX(me01_endodom) as me01_endodom, 
	                    SUM(COSTPERHOUR) as COSTPERHOUR,
	                    MAX(UNUSABLE_DESC) as UNUSABLE_DESC,
                        MAX(AT01_COMP) as AT01_COMP


                        ,Max(CD13_DESC) as CD13_DESC
                        ,MAX(TR01_OUOM) as TR01_OUOM
                        ,MAX(TR01_LICN) as TR01_LICN
                        ,MAX(TR01_RDTE) as TR01_RDTE
                        ,MAX(TR01_CST1) as TR01_CST1
                        ,MAX(TR01_CST2) as TR01_CST2
                        ,MAX(TR01_EMAIL) as TR01_EMAIL
                        ,MAX(TR01_PHONE) as TR01_PHONE
                        ,cast(0 as bit) as tr01_ACTIVE
                        ,MAX(TR01_GPS) as TR01_GPS
                        ,MAX(TR01_ODOMRO) as TR01_ODOMRO
                        ,MAX(TR01_HOURRO) as TR01_HOURRO
                        ,MAX(TR01_VIN) as TR01_VIN
                        ,MAX(TR01_CAP) as TR01_CAP
                        ,MAX(TR01_CAPUOM) as TR01_CAPUOM
                        ,cast(0 as bit) as TR01_MI
                        ,MAX(TR01_FTYPE) as TR01_FTYPE
                        ,MAX(TR01_RETIDTE) as TR01_RETIDTE
                        ,MAX(TR01_AXNUMB) as TR01_AXNUMB
                        ,MAX(TR01_AXFRONTCAP) as TR01_AXFRONTCAP
                        ,MAX(TR01_AXREARCAP) as TR01_AXREARCAP
                        ,MAX(TR01_AXTANDEMTARE) as TR01_AXTANDEMTARE
                        ,MAX(TR01_AXTANDEMTAREUOM) as TR01_AXTANDEMTAREUOM
                        ,MAX(TR01_LICWEIGHT) as TR01_LICWEIGHT
                        ,MAX(TR01_MFRWEIGHT) as TR01_MFRWEIGHT
                        ,MAX(TR01_LGLPAYLOAD) as TR01_LGLPAYLOAD
                        ,MAX(TR01_ENGMODEL) as TR01_ENGMODEL
                        ,MAX(TR01_ENGHP) as TR01_ENGHP
                        ,MAX(TR01_ENGSERIALNUMB) as TR01_ENGSERIALNUMB
                        ,MAX(TR01_TRANSMODEL) as TR01_TRANSMODEL
                        ,MAX(TR01_CHASISMODEL) as TR01_CHASISMODEL
                        ,MAX(TR01_CHASSERIALNUMB) as TR01_CHASSERIALNUMB
                        ,MAX(TR01_DTEINSERV) as TR01_DTEINSERV
                        ,MAX(TR01_EQUIPMAKE) as TR01_EQUIPMAKE
                        ,MAX(TR01_EQUIPYEAR) as TR01_EQUIPYEAR
                        ,MAX(TR01_AXTANDUMSPACING) as TR01_AXTANDUMSPACING
                        ,MAX(TR01_AXFRONTCAPUOM) as TR01_AXFRONTCAPUOM
                        ,MAX(TR01_AXREARCAPUOM) as TR01_AXREARCAPUOM
                        ,MAX(TR01_MFRWEIGHTUOM) as TR01_MFRWEIGHTUOM
                        ,MAX(TR01_LGLPAYLOADUOM) as TR01_LGLPAYLOADUOM
                        ,MAX(TR01_LICWEIGHTUOM) as TR01_LICWEIGHTUOM
                        ,MAX(TR01_PUMP) as TR01_PUMP
                        ,MAX(TR01_PTOMake) as TR01_PTOMake
                        ,MAX(TR01_PTOModel) as TR01_PTOModel
                        ,MAX(TR01_AXRearRatio) as TR01_AXRearRatio
                        ,MAX(TR01_AXThirdCAP) as TR01_AXThirdCAP
                        ,MAX(TR01_AXThirdCAPUOM) as TR01_AXThirdCAPUOM
                        ,MAX(TR01_AXThirdMake) as TR01_AXThirdMake
                        ,MAX(TR01_AXThirdModel ) as TR01_AXThirdModel
                        ,MAX(TR01_TRANSSERIAL) AS TR01_TRANSSERIAL
                        ,MAX(TR01_PTOSERIAL) AS TR01_PTOSERIAL
                        ,MAX(TR01_PUMPSERIAL) AS TR01_PUMPSERIAL
                        ,MAX(TR01_TARPMAKE) AS TR01_TARPMAKE
                        ,MAX(TR01_TARPMODEL) AS TR01_TARPMODEL
                        ,MAX(TR01_TARPSERIAL) AS TR01_TARPSERIAL


                    FROM
                    ( ";
                // The per-database inner query. Table names carry an @TRUXDB.dbo prefix, and the
                // hour and odometer come from MELTEREN_DATA.dbo.AT02 rather than from the ME01,
                // RM05 and RO01 readings. COSTPERHOUR divides the repair cost by AT02_Hour only,
                // giving 0 when that is zero or null. TR01_REACODE, TR01_ACTIVE and TR01_TYPE are
                // exposed so the outer query can filter on them.
                string rightPartOfQuery = @"	select 
		                    tr01a.tr01_numb,
		                    TR01_DESC,
		                    TR01_MAKE,
		                    TR01_MODL,
		                    TR01_YEAR,
		                    TR01_NOTE,
		                    AT02_Hour as me01_endhour,
		                    AT02_Odom as me01_endodom, 
		                    CASE 
			                    WHEN 
				                    isnull(AT02_Hour,0) <> 0 
			                    then 
				                    PARTLABOLCOST/AT02_Hour 
			                    else 
				                    0
		                    end AS COSTPERHOUR, 
		                    case 
			                    when 
				                    TR01_REACODE is null 
			                    then 
				                    'Usable Vehicles' 
			                    else 
				                    TR01_REACODE + ' - ' + ltrim(CD15_DESC) 
		                    end as UNUSABLE_DESC,
		                    tr01a.TR01_REACODE,
                            tr01a.TR01_ACTIVE,
                            tr01a.TR01_TYPE
,CD13_DESC
,TR01_OUOM  
,TR01_LICN
,TR01_RDTE
,TR01_CST1
,TR01_CST2
,TR01_EMAIL
,TR01_PHONE
,TR01_GPS
,TR01_ODOMRO
,TR01_HOURRO
,TR01_VIN
,TR01_CAP
,TR01_CAPUOM
,TR01_MI
,FC02_DESC as TR01_FTYPE
,TR01_RETIDTE
,TR01_AXNUMB
,TR01_AXFRONTCAP
,TR01_AXREARCAP
,TR01_AXTANDEMTARE
,TR01_AXTANDEMTAREUOM
,TR01_LICWEIGHT
,TR01_MFRWEIGHT
,TR01_LGLPAYLOAD
,TR01_ENGMODEL
,TR01_ENGHP
,TR01_ENGSERIALNUMB
,TR01_TRANSMODEL
,TR01_CHASISMODEL
,TR01_CHASSERIALNUMB
,TR01_DTEINSERV
,TR01_EQUIPMAKE
,TR01_EQUIPYEAR
,TR01_AXTANDUMSPACING
,TR01_AXFRONTCAPUOM
,TR01_AXREARCAPUOM
,TR01_MFRWEIGHTUOM
,TR01_LGLPAYLOADUOM
,TR01_LICWEIGHTUOM
,TR01_PUMP
,TR01_PTOMake
,TR01_PTOModel
,TR01_AXRearRatio
,TR01_AXThirdCAP
,TR01_AXThirdCAPUOM
,TR01_AXThirdMake
,TR01_AXThirdModel 
,TR01_TRANSSERIAL
,TR01_PTOSERIAL
,TR01_PUMPSERIAL
,TR01_TARPMAKE
,TR01_TARPMODEL
,TR01_TARPSERIAL
	                    from
	                    (	
		                    select 
			                    * 
		                    from 
			                    @TRUXDB.dbo.tr01
		                    left outer join 
		                    (	
			                    select 
				                    me01.*
			                    from 
				                    @TRUXDB.dbo.me01
			                    inner join
			                    (	
				                    select 
					                    max(me01_id) as me01_id,
					                    me01.me01_date,
					                    me01.me01_truk
				                    from 
					                    @TRUXDB.dbo.me01
				                    inner join 
				                    (
					                    select 
						                    me01_truk, 
						                    max(me01_date) as me01_date 
					                    from 
						                    @TRUXDB.dbo.me01 
					                    group by 
						                    me01_truk
				                    ) a on a.me01_truk = me01.me01_truk and a.me01_date = me01.me01_date
				                    group by 
					                    me01.me01_truk,
					                    me01.me01_date
			                    )me01IDs on me01IDs.me01_id=me01.me01_id
		                    )b on tr01.tr01_numb=b.me01_truk
		                    where 
			                    tr01_mi=1
	                    ) tr01a 
	                    left outer join @TRUXDB.dbo.CD15 on TR01_REACODE = CD15_CODE
                        left outer join @TRUXDB.dbo.FC02 on FC02_CODE=TR01_FTYPE 
                        left outer join @TRUXDB.dbo.CD13 on CD13_CODE= TR01_TYPE 
	                    LEFT OUTER JOIN 
	                    (	
		                    select 
			                    SUM(PARTLABOLCOST) as partlabolcost, 
			                    ro01_truk 
		                    from
		                    (
			                    SELECT 
				                    SUM
				                    (
					                    CASE 
						                    WHEN 
							                    RO01.RO01_CONUSE = 1 AND RO01.RO01_CONTYPE IS NOT NULL 
						                    THEN 
							                    CASE 
								                    WHEN 
									                    RO01.RO01_CONTYPE=1 
								                    THEN 
									                    (TOTALCOST * (1 + (RO01.RO01_CONAMT / 100.00)))
								                    ELSE 
									                    (TOTALCOST + RO01.RO01_CONAMT) 
							                    END 
						                    ELSE 
							                    TOTALCOST 
					                    END
				                    ) AS PARTLABOLCOST, 
				                    aa.RO01_TRUK, 
				                    aa.RO01_ID
			                    FROM 
			                    (	
				                    SELECT 
					                    SUM(ISNULL(RO03_TCOST, 0)) AS TOTALCOST, 
					                    RO01_TRUK, 
					                    RO01_ID
				                    FROM 
					                    @TRUXDB.dbo.RO03 
				                    LEFT OUTER JOIN @TRUXDB.dbo.RO01 ON RO01_ID=RO03_ROID
				                    GROUP BY 
					                    RO01_TRUK,
					                    RO01_ID
				                    UNION	
				                    SELECT 
					                    SUM( ISNULL(DATEDIFF(MINUTE, RO06_sTIM,RO06_ETIM) / 60.00, 0)* ISNULL(CD37_PROD, 0) * (isnull(@TRUXDB.dbo.fn_GetCost('EC01',RO04_MECH,RO01_SDTE),0.00))) AS TOTALCOST, 
					                    RO01_TRUK, 
					                    RO01_ID
				                    FROM 
					                    @TRUXDB.dbo.RO04
				                    LEFT OUTER JOIN @TRUXDB.dbo.RO06 ON RO04_ID = RO06_LABORID
				                    LEFT OUTER JOIN @TRUXDB.dbo.CD37 ON CD37_CODE=RO06_LCODE
				                    LEFT OUTER JOIN @TRUXDB.dbo.RO01 ON RO01_ID=RO04_ROID
				                    LEFT OUTER JOIN @TRUXDB.dbo.RM04 ON RM04_NUMB = RO04_MECH
				                    GROUP BY 
					                    RO01_TRUK,
					                    RO01_ID
			                    ) AA 
			                    inner join @TRUXDB.dbo.ro01 on ro01.ro01_id=aa.ro01_id
			                    GROUP BY 
				                    aa.RO01_TRUK,
				                    aa.RO01_ID
		                    )bb 
		                    group by 
			                    RO01_TRUK
	                    ) RO0304 ON RO0304.RO01_TRUK=tr01a.tr01_numb
	                    LEFT JOIN MELTEREN_DATA.dbo.AT02 on AT02_VID = tr01a.TR01_NUMB ";

                // VEHICLE TYPE
                if (!string.IsNullOrEmpty(_vehicleType))
                {
                    // The display parameters follow the same rules as the single-database branch.
                    if (_vehicleType == "  ")
                    {
                        SetDiscreteParameterValue("VehicleType", "No Vehicle Type");
                    }
                    else
                    {
                        SetDiscreteParameterValue("VehicleType", "Vehicle Type: " + _vehicleType);
                    }
                    if (criteria == "WHERE")
                    {
                        // Columns are unprefixed because this criteria ends up in the outer query,
                        // which filters the derived table a rather than tr01a.
                        criteria = criteria + " ISNULL(TR01_TYPE, '  ') = '" + escapedVehicleType + "'";
                    }
                    else
                    {
                        criteria = criteria + " AND ISNULL(TR01_TYPE, '  ') = '" + escapedVehicleType + "'";
                    }
                }
                else
                    SetDiscreteParameterValue("VehicleType", "All Vehicle Types");

                // UNUSABLE INCLUSION
                if (_unusable)
                {
                    SetDiscreteParameterValue("IncludeUnusable", "Unusable Included");
                    if (!_allUnusableCodes)
                    {
                        SetDiscreteParameterValue("AllUnusableCodes", "Specific Unusable Reasons");
                        if (criteria.Equals("WHERE"))
                        {
                            // The same reason code rule as the single-database branch, written
                            // against the columns exposed by the inner query.
                            criteria = criteria + " TR01_REACODE is null or TR01_REACODE in (" + reasonList + ")";
                        }
                        else
                        {
                            criteria = criteria + " and (TR01_REACODE is null or TR01_REACODE in (" + reasonList + "))";
                        }
                    }
                    else
                    {
                        SetDiscreteParameterValue("AllUnusableCodes", "All Unusable Reasons");
                    }
                }
                else
                {
                    SetDiscreteParameterValue("IncludeUnusable", "Unusable Not Included");
                    SetDiscreteParameterValue("AllUnusableCodes", "");
                    if (criteria.Equals("WHERE"))
                    {
                        // This filters on the TR01_ACTIVE value exposed by the inner query; the
                        // outer select then reports tr01_ACTIVE as 0 regardless.
                        criteria += " TR01_ACTIVE = 1";
                    }
                    else
                    {
                        criteria += " and TR01_ACTIVE = 1";
                    }
                }
                // Closes the derived table as a and joins the AT01 row whose AT01_EndDate is null.
                // It then adds the WHERE clause only if a filter was appended, and groups and
                // sorts by vehicle number.
                string after = @") a
                    LEFT JOIN MELTEREN_DATA.dbo.AT01 on AT01_VID = a.TR01_NUMB AND AT01_EndDate is null
                    " + (criteria != "WHERE" ? criteria : string.Empty) + @"
                    Group by 
	                    TR01_NUMB
                    order by 
	                    tr01_numb ";

                // The outer select, the per-database part and the closing clauses are passed with
                // the company list to CommonUtility.UnionQuery, whose returned text is the
                // statement run below.
                sqlStatement = CommonUtility.UnionQuery(selectQuery, rightPartOfQuery, after, _companies, true);
            }
            // Both branches run through dbCompany with the table name TR01. The loaded data set
            // replaces the one the constructor created.
            DataSet tmpDataSet = dbCompany.GetDataSet(sqlStatement, "TR01");
            ReportDataSet = tmpDataSet;

            return true;
        }//end CustomizeReport class method

        /// <summary>
        /// Splits the text on commas into SQL literals and joins them with commas. Empty pieces are
        /// skipped; for example, "'AB', 12, C'D" gives 'AB',12,'C''D'.
        /// </summary>
        private static string FormatReasonList(string reasons)
        {
            var items = new List<string>();
            var text = reasons ?? "";
            int i = 0;
            while (i < text.Length)
            {
                while (i < text.Length && char.IsWhiteSpace(text[i])) i++;
                var code = new StringBuilder();
                // A leading quote starts a quoted code that runs to its closing quote; an
                // unterminated one runs to the end of the text.
                if (i < text.Length && text[i] == '\'')
                {
                    i++;
                    while (i < text.Length)
                    {
                        if (text[i] == '\'')
                        {
                            // A doubled quote inside a quoted code stands for one literal quote,
                            // so 'O''K' reads as O'K.
                            if (i + 1 < text.Length && text[i + 1] == '\'') { code.Append('\''); i += 2; continue; }
                            i++;
                            break;
                        }
                        code.Append(text[i++]);
                    }
                    while (i < text.Length && text[i] != ',') i++;
                    // Any text between the closing quote and the next comma is dropped. The code
                    // is then re-escaped and wrapped, so O'K goes out as 'O''K'.
                    items.Add("'" + code.ToString().Replace("'", "''") + "'");
                }
                else
                {
                    while (i < text.Length && text[i] != ',') code.Append(text[i++]);
                    var token = code.ToString().Trim();
                    // A trimmed token made only of digits, such as 12, goes in bare. Any other
                    // token is quoted with its quotes doubled, so C'D becomes 'C''D'.
                    if (token.Length > 0)
                        items.Add(token.All(char.IsDigit) ? token : "'" + token.Replace("'", "''") + "'");
                }
                // Steps past the comma that ended the token, or past the end of the text.
                i++;
            }
            return string.Join(",", items);
        }

    }
}
