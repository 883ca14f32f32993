/*
 * Produces the data for a per-vehicle, per-day consumption report of fuel, or of oil when isFuel
 * is false. The constructor stores the filters and looks up distance and fuel conversion factors
 * from the company's standard units to the requested ones. CustomizeReport then sets the report
 * parameters and runs one SQL batch assembled from the private _build methods. That batch fills
 * two temp tables with odometer and hour readings, pairs each day's reading with the truck's
 * previous one, merges in fuel quantities and groups the result per truck, date and route type.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using TxReport.ReportBase;
using TxObjects;
using MelveZo;

namespace TxReport.ReportFuelConsumption
{
    public class Report_FuelConsumption : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Vehicle numbers held as boxed ints; CustomizeReport casts each element to int, so any
        /// other element type throws InvalidCastException.
        /// </summary>
        readonly ArrayList _arrayVehicles;
        /// <summary>
        /// When true, neither SQL builder adds a TR01_NUMB filter and the vehicle list text goes
        /// unused.
        /// </summary>
        readonly bool _bAllVehicles;
        readonly string[] _companies;
        readonly bool _detail;
        DateTime _dtEnd;
        DateTime _dtStart;
        readonly string _DistanceUOM = "";
        readonly string _FuelUOM = "";
        /// <summary>
        /// Factors stay 1 when the units already match or no lm06 row is found, so values pass
        /// through unscaled.
        /// </summary>
        readonly decimal _factDist = 1;
        readonly decimal _factFuel = 1;
        string _sysDistanceUOM = "";
        string _sysFuelUOM = "";
        /// <summary>
        /// Selects fuel columns or oil columns in _buildODOMTypeSQL and _buildEHourTypeSQL, and
        /// decides whether the FC02 join, fuel cost and fuel type are part of the query.
        /// </summary>
        bool _isFuel = true;

        public Report_FuelConsumption(DateTime dtStart, DateTime dtEnd, string DistanceUOM, string FuelUOM, ArrayList arrayVehicles, bool allVehicles, bool bDetail, string[] companies,bool isFuel)
        {
            TopMargin = 500;
            CrystalReport = new CrystalReport_FuelConsumption();
            ReportDataSet = new Dataset_FuelConsumption();

            ReportFileName = "CrystalReport_FuelConsumption.rpt";

            bDefaultReport = CustReport.bDefault_ReportFuelConsumption;
            _isFuel = isFuel;
            _bAllVehicles = allVehicles;

            TxObjects.TxCompany comp = new TxCompany(true);

            _sysDistanceUOM = comp.StandardDistanceUnit;
            _sysFuelUOM = comp.StandardFuelUnit;

            // Equals here is ordinal and case-sensitive, so "KM" and "km" count as different units
            // and trigger a lookup; a null DistanceUOM also differs and is looked up as an empty
            // string.
            if (!_sysDistanceUOM.Equals(DistanceUOM))
            {
                // Only this direction is queried, with the standard unit in LM06_UOM1 and the
                // requested unit in LM06_UOM2; a row stored the other way round is not found and
                // the factor stays 1.
                DataView dv = dbCompany.GetDataView("SELECT LM06_FACT FROM lm06 WHERE LM06_UOM1 = '" + _sqlEscape(_sysDistanceUOM) + "' AND LM06_UOM2 = '" + _sqlEscape(DistanceUOM) + "'", "lm06");

                if (dv.Count > 0)
                {
                    // Only the first matching row is used, and the value is unboxed straight to
                    // decimal, so the column must come back as a non-null decimal or the cast
                    // throws.
                    _factDist = (decimal)dv[0]["LM06_FACT"];
                }
            }

            if (!_sysFuelUOM.Equals(FuelUOM))
            {
                DataView dv = dbCompany.GetDataView("SELECT LM06_FACT FROM lm06 WHERE LM06_UOM1 = '" + _sqlEscape(_sysFuelUOM) + "' AND LM06_UOM2 = '" + _sqlEscape(FuelUOM) + "'", "lm06");

                if (dv.Count > 0)
                {
                    _factFuel = (decimal)dv[0]["LM06_FACT"];
                }
            }

            _companies = companies;
            _dtStart = dtStart;
            _dtEnd = dtEnd;
            _arrayVehicles = arrayVehicles;
            // The field starts as an empty string, so concatenating turns a null argument into ""
            // instead of null.
            _DistanceUOM += DistanceUOM;
            _FuelUOM += FuelUOM;
            _detail = bDetail;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal, e.g. ab'c
        /// becomes ab''c; null becomes an empty string.
        /// </summary>
        private static string _sqlEscape(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        public override bool CustomizeReport()
        {
            TxCompany comp = new TxCompany(true);

            // string.Join throws on a null array, so a null companies argument fails here; the
            // same array goes to each UnionQuery call below.
            SetDiscreteParameterValue("Companies", string.Join(", ",_companies));
            SetDiscreteParameterValue("FuelUOM", _FuelUOM);
            SetDiscreteParameterValue("StartDate", _dtStart);
            SetDiscreteParameterValue("EndDate", _dtEnd);
            SetDiscreteParameterValue("DistanceUOM", _DistanceUOM);
            // The factors reach the report only as parameters; the SQL below never multiplies by
            // them, so any scaling is left to the report layout.
            SetDiscreteParameterValue("FactorDist", _factDist);
            SetDiscreteParameterValue("FactorFuel", _factFuel);
            SetDiscreteParameterValue("Detail", _detail);
            SetDiscreteParameterValue("CurrUser", MelveZo.User.strUserId);
            SetDiscreteParameterValue("CompanyName", comp.Name);
            SetDiscreteParameterValue("IsFuel", this._isFuel);

            string strVehicles = "";
            int i;

            // Builds a list such as "12, 15, 31" for the IN clauses; it is built even when
            // _bAllVehicles leaves it unused.
            for (i = 0; i < _arrayVehicles.Count; i++)
            {
            strVehicles += (int)_arrayVehicles[i] + ", ";
            }
            // Cuts the trailing ", ". The list needs at least one vehicle: with none the string is
            // empty, Substring gets a length of -2 and throws.
            strVehicles = strVehicles.Substring(0, strVehicles.Length - 2);

            // @uom is varchar(2), so a longer unit code is cut to two characters on SET. Dates use
            // yyyyMMdd with the invariant culture, a form SQL Server reads the same under any
            // language setting; the time of day is dropped, so both bounds fall at midnight. The
            // temp table columns match the reading builders' select lists by position, so the T
            // tag lands in REC_SOURCE, a char(4) that fits 'RM05', 'ME01' and 'RO01'. The text
            // ends in "insert into #ODOM", so the generated select must follow it directly.
            string dec = @"DECLARE @uom varchar(2), 
                @startdate smalldatetime, 
                @enddate smalldatetime 
                SET @uom = '" + _sqlEscape(this._FuelUOM) + @"' 
                set @startdate = '" + this._dtStart.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"' 
                set @enddate = '" + this._dtEnd.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"'

                create table #ODOM (TRUCK int, REC_DATE smalldatetime, REC_ODOM decimal (18,2), REC_SOURCE char(4),rTypedesc varchar(40),rtype varchar(40),compCode nvarchar(2))
                create table #EHOUR (TRUCK int, REC_DATE smalldatetime, REC_EHOUR decimal (18,2), REC_SOURCE char(4),rTypedesc varchar(40),rtype varchar(40),compCode nvarchar(2))

                insert into #ODOM ";

            string strODOMForEHOURTypeSQL = this._buildOdomForEHOURTypeSQL();

            // The header is the prefix so the temp tables exist before the per-company selects
            // insert into them; @COMPANYCODE and @TRUXDB are never declared in the batch, so the
            // text relies on UnionQuery and _companies to fill them.
            string unionOdomforEHourSql = MelveZo.CommonUtility.UnionQuery(dec, strODOMForEHOURTypeSQL, "", _companies, true);

            string strHoursForEHOURTypeSQL = this._buildHoursForEHOURTypeSQL();

            // Fills #EHOUR the same way from hour readings; it must come after the header that
            // creates the table.
            string unionHourforEHourSql = MelveZo.CommonUtility.UnionQuery(@" insert into #EHOUR ", strHoursForEHOURTypeSQL, "", _companies, true);

            string beginSql = "";

            // This outer select list must match the columns of _buildODOMTypeSQL; in oil mode
            // truk_ftype, fcost and FTYPE become null, 0.00 and '' whatever the inner values are.
            if (_isFuel)
            {
                beginSql = @"  
                    SELECT truk, a.truk_type, a.truk_desc, a.truk_ftype, a.truk_vtdesc, a.TRUK_ODOMRO, a.TRUK_HOURRO,
	                    a.date, a.fuom, fuel, origfuel,  startime, endtime, starthour, endhour, startodm, endodm,
	                    a.routetype, a.routetypedesc, fcost, FTYPE,SY03_CODE
                    FROM
                    ( ";
            }
            else
            {
                beginSql = @" SELECT truk, a.truk_type, a.truk_desc, null as truk_ftype, a.truk_vtdesc, a.TRUK_ODOMRO, a.TRUK_HOURRO,
                                    a.date, a.fuom, fuel, origfuel,  startime, endtime, starthour, endhour, startodm, endodm,
	                                a.routetype, a.routetypedesc, 0.00 as fcost, '' as FTYPE,SY03_CODE
                                FROM
                                (  ";
            }


            // _buildODOMTypeSQL ends inside an open "from (" block, so the union all with the
            // _buildEHourTypeSQL rows and the " )T " that closes it must follow in this order;
            // that builder's outer sums and maxima therefore run over both row sets together.
            string strODOMTypeSQL = this._buildODOMTypeSQL(strVehicles);
            strODOMTypeSQL += " union all ";
            strODOMTypeSQL += this._buildEHourTypeSQL(strVehicles);
            strODOMTypeSQL += " )T ";

            // The FC02 join, the FC02.FC02_DESC column in _buildODOMTypeSQL and the group-by term
            // added below all switch on _isFuel; changing one without the others makes the query
            // refer to FC02 without the join or select an ungrouped column.
            if (_isFuel)
            {
                strODOMTypeSQL += " left outer join @TRUXDB.dbo.FC02 on FC02_CODE = TRUK_FTYPE ";
            }
            // This grouping merges rows of one truck, date and route type: a RM05 fuel row of 50
            // (odometer columns 0) and the odometer row for the same day (original fuel 0) become
            // one row with fuel 50 and that day's start and end odometer.
            strODOMTypeSQL += @"
	            group by truk,truk_type,truk_desc,truk_ftype, TRUK_ODOMRO,TRUK_HOURRO,truk_vtdesc,
                    t.date, t.fuom,routeType, routeTypeDesc";

            if (_isFuel)
            {
                strODOMTypeSQL += ",fc02.FC02_DESC ";
            }

            // The suffix closes the derived table a, sorts by truck and drops both temp tables in
            // the same batch, after the select has read them.
            var endSql = MelveZo.CommonUtility.UnionQuery(beginSql, strODOMTypeSQL, @" )a
                order by TRUK

                drop table #ODOM
                drop table #EHOUR ", _companies, true);

            // The header part declares the variables and creates the temp tables, the second part
            // fills #EHOUR and the final select reads both, so the pieces cannot be reordered.
            string sqlQuery = unionOdomforEHourSql + unionHourforEHourSql + endSql;

            ReportDataSet = dbCompany.GetDataSet(sqlQuery, "rm05");

            return true;
        }

        private string _buildODOMTypeSQL(string strVehicles)
        {
            string SQLString = @" select 
		            distinct t.truk, 
		            truk_type,
		            truk_desc,
		            truk_ftype,
		            truk_vtdesc,
                    TRUK_ODOMRO,
                    TRUK_HOURRO,
		            t.date, 
		            t.fuom, 
		            sum(t.fuel) as fuel, 
		            sum(t.origfuel) as origfuel,  
		            max(t.startime) as startime, 
		            max(t.endtime) as endtime, 
		            sum(t.starthour) as starthour, 
		            sum(t.endhour) as endhour, 
		            sum(t.startodm) as startodm, 
		            sum(t.endodm) as endodm,
		            routetype, 
		            routetypedesc, " +
                    (_isFuel ? "sum(@TRUXDB.dbo.fn_getfuelrate(t.date,t.truk,t.fuom) * ORIGFUEL) as fcost, " : " 0 as fcost,")
                    + (_isFuel ? "FC02.FC02_DESC as FTYPE," : "null as ftype,")
                    + @"
		            @COMPANYCODE as SY03_CODE
	            from 
	            ( 
		            select 
			            RM05_TRUK as TRUK, 
			            TR01_TYPE as TRUK_TYPE, 
			            TR01_DESC as TRUK_DESC, 
			            TR01_FTYPE as TRUK_FTYPE, 
                        isnull(TR01_ODOMRO,0) as TRUK_ODOMRO,
                        isnull(TR01_HOURRO,0) as TRUK_HOURRO,
			            CD13_DESC as TRUK_VTDESC, 
			            RM05_DATE as [DATE], 
			            @uom as FUOM, " +
                        (_isFuel ? @" @TRUXDB.dbo.fn_ConvertUOM(RM05_FUEL,RM05_FUOM,@uom) as FUEL, " : "@TRUXDB.dbo.fn_ConvertUOM(RM05_OIL,RM05_OIL_UOM,@uom) as FUEL,") +
                        (_isFuel ? @" rm05_fuel as origfuel, " : @" rm05_oil as origfuel,") +
                        @"
			            RM05_TIM1 as STARTIME, 
			            RM05_TIM2 as ENDTIME, 
			            0 as STARTHOUR, 
			            0 as ENDHOUR, 
			            0 as STARTODM, 
			            0 as ENDODM, 
			            rm01_type as routeType, 
			            cd14_desc as routeTypeDesc
		            from 
			            @TRUXDB.dbo.RM05
		            inner join @TRUXDB.dbo.TR01 on TR01_NUMB = RM05_TRUK ";

            // Appended right after the TR01 join condition, so the filter becomes part of that
            // inner join's ON clause; it has to come before the next join text.
            if (!_bAllVehicles)
            {
                SQLString = SQLString + " and TR01_NUMB in (" + strVehicles + ") ";
            }

            // RM05 rows survive only with matching cd13, rm01 and cd14 rows; the date range is
            // inclusive at both ends.
            SQLString +=
                @"		inner join @TRUXDB.dbo.cd13 on TR01_TYPE = cd13.CD13_CODE
		                inner join @TRUXDB.dbo.rm01 on rm01_numb=RM05_ROUT
		                inner join @TRUXDB.dbo.cd14 on cd14_code=RM01_TYPE
		                WHERE 
			                RM05_DATE >= @startdate and 
			                RM05_DATE <= @enddate ";

            return SQLString;
        }

        /// <summary>
        /// Returns one company's per-day odometer, hour and ME01 quantity rows. #ODOM readings are
        /// grouped per truck, date and route type, numbered per truck by date and reading, and
        /// joined to the row numbered one lower to get the start value. For example, day 1 readings
        /// 980 and 1000, then day 2 readings 1010 and 1100, give day 2 a start of 1000 and an end
        /// of 1100; day 1 has no earlier row and starts at its own minimum, 980. Hour rows pair the
        /// same way but start at 0 when no earlier row exists.
        /// </summary>
        private string _buildEHourTypeSQL(string strVehicles)
        {
            string SQLString = @" select 
			        P.TRUK, 
			        TR01_TYPE as TRUK_TYPE, 
			        TR01_DESC as TRUK_DESC, 
			        TR01_FTYPE as TRUK_FTYPE, 
                    isnull(TR01_ODOMRO,0) as TRUK_ODOMRO,
                    isnull(TR01_HOURRO,0) as TRUK_HOURRO,
			        CD13_DESC as TRUK_VTDESC, 
			        P.[DATE],  
			        @uom as FUOM,
			        sum(isnull(@TRUXDB.dbo.fn_Convertuom(P.FUEL, p.fuom, @uom),0.00)) as FUEL, 
			        sum(isnull(p.FUEL,0.00)) as ORIGFUEL, 
			        0 as STARTIME, 
			        0 as ENDTIME, 
			        sum(isnull(P.STARTHOUR,0.00)) as starthour, 
			        sum(isnull(P.ENDHOUR,0.00)) as endhour, 
			        sum(isnull(P.STARTODM,0.00)) as startodm, 
			        sum(isnulL(P.ENDODM,0.00)) as endodm, 
			        routeType, 
			        routeTypeDesc 
		        from 
		        (
			        select 
				        OD1.TRUCK as TRUK,
				        OD1.[DATE],
				        isnull(OD2.ODOM, ODOM_MIN) as STARTODM,
				        isnull(OD1.ODOM, 0) as ENDODM,
				        0 as STARTHOUR,
				        0 as ENDHOUR,
				        0 AS FUEL,
				        null as FUOM, 
				        od1.rtype as routeType, 
				        od1.rtypedesc as routeTypeDesc
			        from 
			        (	
				        select 
					        O1.*, 
					        row_number() over (partition by TRUCK order by [DATE], ODOM) as [ORDER]
				        from 
				        ( 
					        select 
						        TRUCK, 
						        REC_DATE as [DATE],
						        max(REC_ODOM) as ODOM, 
                                MIN(REC_ODOM) AS ODOM_MIN,
						        rtype, 
						        rtypedesc 
					        from 
						        #ODOM
					        where
						        compCode = @COMPANYCODE
					        group by 
						        truck,
						        rec_date,
						        rType,
						        rTypedesc
				        )O1
			        )OD1
			        left outer join 
			        (	
				        select 
					        O2.*, 
					        row_number() over (partition by TRUCK order by [DATE], ODOM) as [ORDER] 
				        from 
				        ( 
					        select 
						        TRUCK, 
						        REC_DATE as [DATE], 
						        max(REC_ODOM) as ODOM, 
						        rtype,
						        rtypedesc 
					        from 
						        #ODOM 
					        where
						        compCode = @COMPANYCODE
					        group by 
						        truck,
						        rec_date,
						        rtype,
						        rTypedesc
				        )O2
			        )OD2 on OD1.TRUCK = OD2.TRUCK and OD1.[ORDER] = OD2.[ORDER] + 1
			        union
			        select 
				        EH1.TRUCK,EH1.[DATE],
				        0 as STARTODM,
				        0 as ENDODM,
				        isnull(EH2.[HOUR], 0) as STARTHOUR,
				        isnull(EH1.[HOUR], 0) as ENDHOUR,
				        0 AS FUEL,
				        null as FUOM, 
				        eh1.rtype as routeType, 
				        eh1.rtypedesc as routetypedesc
			        from 
			        (	
				        select 
					        H1.*, 
					        row_number() over (partition by TRUCK order by [DATE], [HOUR]) as [ORDER]
				        from 
				        ( 
					        select 
						        TRUCK, 
						        REC_DATE as [DATE], 
						        max(REC_EHOUR) as [HOUR], 
						        rType, 
						        rtypedesc as rtypedesc 
					        from 
						        #EHOUR 
					        where
						        compCode = @COMPANYCODE
					        group by 
						        TRUCK, 
						        REC_DATE,
						        rType,
						        rTypedesc
				        )H1
			        )EH1
			        left outer join
			        (	
				        select 
					        H2.*, 
					        row_number() over (partition by TRUCK order by [DATE], [HOUR]) as [ORDER]
				        from 
				        ( 
					        select 
						        TRUCK, 
						        REC_DATE as [DATE], 
						        max(REC_EHOUR) as [HOUR], 
						        rType, 
						        rtypedesc 
					        from 
						        #EHOUR 
					        WHERE 
						        compCode = @COMPANYCODE
					        group by 
						        TRUCK, 
						        REC_DATE, 
						        rtype, 
						        rTypedesc
				        )H2
			        )EH2 on EH1.TRUCK = EH2.TRUCK and EH1.[ORDER] = EH2.[ORDER]+1
			        where 
				        EH1.[DATE] between @startdate and @enddate
			        union
			        select 
				        TRUK, 
				        [DATE], 
				        0 as STARTODM,
				        0 as ENDODM,
				        0 as STARTHOUR,
				        0 as ENDHOUR,
				        sum(FUEL) as FUEL,
				        FUOM, rm01_type as routetype, routeTypeDesc 
			        from 
			        (  
				        select 
					        ME01_TRUK as TRUK, 
					        ME01_DATE as [DATE], " + 
                            (_isFuel ? "ME01_FUEL " : "ME01_OIL") + @" as FUEL, " +
                            (_isFuel ? "ME01_FUOM " : "ME01_OIL_UOM") + @" as FUOM,
					        '' as rm01_type, 
					        'No Route Type' as routeTypeDesc
				        from 
					        @TRUXDB.dbo.ME01 
				        where 
					        ME01_DATE >= @startdate and 
					        ME01_DATE <= @enddate and " + (_isFuel ? "ME01_FUEL" : "ME01_OIL") + @" is not null
			        )F
			        group by 
				        TRUK, 
				        [DATE], 
				        FUOM,
				        rm01_type,
				        routetypedesc
		        )P
		        inner join @TRUXDB.dbo.TR01 on TR01_NUMB = TRUK ";

            // As in _buildODOMTypeSQL, the filter extends the TR01 join's ON clause and must
            // precede the CD13 join text.
            if (!_bAllVehicles)
            {
                SQLString = SQLString
                    + " and TR01_NUMB in (" + strVehicles + ") ";
            }
            
            // The date filter removes the pre-start readings, so they only serve as the previous
            // value for the first day in range. Odometer and hour rows have a null FUOM and ME01
            // rows their own unit, so they form separate groups here even though each outputs @uom
            // as FUOM; the outer grouping in CustomizeReport, keyed on that @uom value, merges
            // them.
            SQLString += @" inner join @TRUXDB.dbo.CD13 on TR01_TYPE = CD13_CODE
		        where 
			        P.[DATE] >= @startdate and 
			        P.[DATE] <= @enddate
		        group by 
			        p.TRUK,
			        p.DATE,
			        p.FUOM,
			        p.routeType, 
			        p.routeTypeDesc,
			        TR01_TYPE,
			        tr01_desc,
					TR01_ODOMRO,
					TR01_HOURRO,
			        TR01_FTYPE,
			        CD13_DESC ";

            return SQLString;
        }

        private string _buildOdomForEHOURTypeSQL()
        {
            return
                @"select 	
		            TRUK, 
		            [DATE], 
		            ODOM, 
		            T, 
		            rTypedesc,
		            rtype,
		            @COMPANYCODE as compCode
	            FROM
	            (
                    select 
			            RM05_TRUK as TRUK, 
			            RM05_DATE as [DATE], 
			            RM05_ODM1 as ODOM, 
			            'RM05' as T, 
			            cd14_desc as rTypedesc,
			            cd14_code as rtype
		            from 
			            @TRUXDB.dbo.RM05 
		            inner join @TRUXDB.dbo.rm01 on rm01_numb=rm05_rout
		            inner join @TRUXDB.dbo.cd14 on cd14_code=rm01_type
		            where 
			            (RM05_DATE between @startdate and @enddate) and isnull(RM05_ODM1, 0) > 0
		            union
		            select 
			            RM05_TRUK as TRUK, 
			            RM05_DATE as [DATE], 
			            RM05_ODM2 as ODOM, 
			            'RM05' as T, 
			            cd14_desc as rTypedesc,
			            cd14_code as rtype
		            from 
			            @TRUXDB.dbo.RM05 
		            inner join @TRUXDB.dbo.rm01 on rm01_numb=rm05_rout
		            inner join @TRUXDB.dbo.cd14 on cd14_code=rm01_type
		            where 
			            (RM05_DATE between @startdate and @enddate) and isnull(RM05_ODM2, 0) > 0
		            union 
		            select 
			            RM05.RM05_TRUK as TRUK, 
			            RM05.RM05_DATE as [DATE], 
			            max(RM05.RM05_ODM2) as ODOM, 
			            'RM05' as T, 
			            cd14_desc as rTypedesc,
			            cd14_code as rtype
		            from 
			            @TRUXDB.dbo.RM05
		            inner join 
		            ( 
			            select 
				            RM05_TRUK, 
				            max(RM05_DATE) as RM05_DATE
			            from 
				            @TRUXDB.dbo.RM05 
			            where 
				            RM05_DATE < @startdate  and 
				            isnull(RM05_ODM2, 0) > 0
			            group by 
				            RM05_TRUK
		            )RR on RM05.RM05_TRUK = RR.RM05_TRUK and RM05.RM05_DATE = RR.RM05_DATE
		            inner join @TRUXDB.dbo.rm01 on rm01_numb=rm05_rout
		            inner join @TRUXDB.dbo.cd14 on cd14_code=rm01_type
		            group by 
			            RM05.RM05_TRUK, 
			            RM05.RM05_DATE,
			            CD14_DESC,
			            CD14_CODE
		            union    
		            select 
			            ME01_TRUK as TRUK, 
			            ME01_DATE as [DATE], 
			            ME01_ENDODOM as ODOM, 
			            'ME01' as T, 
			            'No Route Type' as rTypedesc, 
			            '' as rtype
		            from 
			            @TRUXDB.dbo.ME01 
		            where 
			            (ME01_DATE between @startdate and @enddate) and 
			            isnull(ME01_ENDODOM, 0) > 0
		            union 
		            select 
			            ME01.ME01_TRUK as TRUK, 
			            ME01.ME01_DATE as [DATE], 
			            max(ME01.ME01_ENDODOM) as ODOM, 
			            'ME01' as T, 
			            'No Route Type' as rTypedesc,
			            '' as rtype
		            from 
			            @TRUXDB.dbo.ME01
		            inner join 
		            ( 
			            select 
				            ME01_TRUK, 
				            max(ME01_DATE) as ME01_DATE
			            from 
				            @TRUXDB.dbo.ME01 
			            where 
				            ME01_DATE < @startdate and
				            isnull(ME01_ENDODOM, 0) > 0
			            group by 
				            ME01_TRUK
		            )MM on ME01.ME01_TRUK = MM.ME01_TRUK and ME01.ME01_DATE = MM.ME01_DATE
		            group by 
			            ME01.ME01_TRUK, 
			            ME01.ME01_DATE
		            union 
		            select 
			            RO01_TRUK as TRUK, 
			            RO01_SDTE as [DATE], 
			            RO01_ODOM as ODOM, 
			            'RO01' as T, 
			            'No Route Type' as rTypedesc,
			            '' as rtype
		            from 
			            @TRUXDB.dbo.RO01 
		            where 
			            RO01_VDATE is null and 
			            RO01_EDTE is not null and 
			            (RO01_SDTE between @startdate and @enddate) and 
			            isnull(RO01_ODOM, 0) > 0
		            union 
		            select 
			            RO01.RO01_TRUK as TRUK, 
			            RO01.RO01_SDTE as [DATE], 
			            max(RO01.RO01_ODOM) as ODOM, 
			            'RO01' as T, 
			            'No Route Type' as rTypedesc,
			            '' as rtype
		            from 
			            @TRUXDB.dbo.RO01
		            inner join 
		            ( 
			            select 
				            RO01_TRUK, 
				            max(RO01_SDTE) as RO01_SDTE
			            from 
				            @TRUXDB.dbo.RO01 
			            where 
				            RO01_VDATE is null and 
				            RO01_EDTE is not null and 
				            RO01_SDTE < @startdate and 
				            isnull(RO01_ODOM, 0) > 0
			            group by 
				            RO01_TRUK
		            )RR on RO01.RO01_TRUK = RR.RO01_TRUK and RO01.RO01_SDTE = RR.RO01_SDTE
		            group by 
			            RO01.RO01_TRUK, 
			            RO01.RO01_SDTE
	            )a ";
        }

        private string _buildHoursForEHOURTypeSQL()
        {
                return @" select 
		            TRUK, 
		            [DATE], 
		            [HOUR], 
                    T,
		            rTypedesc, 
		            rtype,
		            @COMPANYCODE as compCode
	            FROM
	            (
		            select 
			            RM05_TRUK as TRUK, 
			            RM05_DATE as [DATE], 
			            RM05_ENDHOUR as [HOUR], 
			            'RM05' as T, 
                        cd14_desc as rTypedesc, 
			            cd14_code as rtype
		            from 
			            @TRUXDB.dbo.RM05 
		            inner join @TRUXDB.dbo.rm01 on rm01_numb=rm05_rout
		            inner join @TRUXDB.dbo.cd14 on cd14_code=rm01_type
		            where 
			            (RM05_DATE between @startdate and @enddate) and 
			            isnull(RM05_ENDHOUR, 0.0) > 0.0
		            union 
		            select 
			            RM05.RM05_TRUK as TRUK, 
			            RM05.RM05_DATE as [DATE], 
			            max(RM05.RM05_ENDHOUR) as [HOUR], 
			            'RM05' as T, 
			            cd14_desc as rTypedesc, 
			            cd14_code as rtype
		            from 
			            @TRUXDB.dbo.RM05
		            inner join 
		            ( 
			            select 
				            RM05_TRUK, 
				            max(RM05_DATE) as RM05_DATE
			            from 
				            @TRUXDB.dbo.RM05 
			            where 
				            RM05_DATE < @startdate and 
				            isnull(RM05_ENDHOUR, 0.0) > 0.0 
			            group by 
				            RM05_TRUK
		            )RR on RM05.RM05_TRUK = RR.RM05_TRUK and RM05.RM05_DATE = RR.RM05_DATE
		            inner join @TRUXDB.dbo.rm01 on rm01_numb=rm05_rout
		            inner join @TRUXDB.dbo.cd14 on cd14_code=rm01_type
		            group by 
			            RM05.RM05_TRUK, 
			            RM05.RM05_DATE,
			            CD14_DESC,
			            CD14_CODE
		            union 
		            select 
			            ME01_TRUK as TRUK, 
			            ME01_DATE as [DATE], 
			            ME01_ENDHOUR as [HOUR], 
			            'ME01' as T, 
			            'No Route Type' as rTypedesc, 
			            '' as rtype
		            from 
			            @TRUXDB.dbo.ME01 
		            where 
			            (ME01_DATE between @startdate and @enddate) and 
			            isnull(ME01_ENDHOUR, 0.0) > 0.0
		            union 
		            select 
			            ME01.ME01_TRUK as TRUK, 
			            ME01.ME01_DATE as [DATE], 
			            max(ME01.ME01_ENDHOUR) as [HOUR], 
			            'ME01' as T , 
			            'No Route Type' as rTypedesc,
			            '' as rtype
		            from 
			            @TRUXDB.dbo.ME01
		            inner join 
		            ( 
			            select 
				            ME01_TRUK, 
				            max(ME01_DATE) as ME01_DATE
			            from 
				            @TRUXDB.dbo.ME01 
			            where 
				            ME01_DATE < @startdate and 
				            isnull(ME01_ENDHOUR, 0.0) > 0.0
			            group by
				            ME01_TRUK
		            )MM on ME01.ME01_TRUK = MM.ME01_TRUK and ME01.ME01_DATE = MM.ME01_DATE
		            group by 
			            ME01.ME01_TRUK, 
			            ME01.ME01_DATE
		            union 
		            select 
			            RO01_TRUK as TRUK, 
			            RO01_SDTE as [DATE], 
			            RO01_HOUR as [HOUR], 
			            'RO01' as T,
			            'No Route Type' as rTypedesc, 
			            '' as rtype
		            from 
			            @TRUXDB.dbo.RO01 
		            where 
			            RO01_VDATE is null and 
			            RO01_EDTE is not null and 
			            (RO01_SDTE between @startdate and @enddate) and 
			            isnull(RO01_HOUR, 0.0) > 0.0
		            union 
		            select 
			            RO01.RO01_TRUK as TRUK, 
			            RO01.RO01_SDTE as [DATE], 
			            max(RO01.RO01_HOUR) as [HOUR], 
			            'RO01' as T, 'No Route Type' as rTypedesc, 
			            '' as rtype
		            from 
			            @TRUXDB.dbo.RO01
		            inner join 
		            ( 
			            select 
				            RO01_TRUK, 
				            max(RO01_SDTE) as RO01_SDTE
			            from 
				            @TRUXDB.dbo.RO01 
			            where 
				            RO01_VDATE is null and 
				            RO01_EDTE is not null and 
				            RO01_SDTE < @startdate and 
				            isnull(RO01_HOUR, 0.0) > 0.0
			            group by 
				            RO01_TRUK
		            )RR on RO01.RO01_TRUK = RR.RO01_TRUK and RO01.RO01_SDTE = RR.RO01_SDTE
		            group by 
			            RO01.RO01_TRUK, 
			            RO01.RO01_SDTE
	            )a ";
                            
        }
    }
}
