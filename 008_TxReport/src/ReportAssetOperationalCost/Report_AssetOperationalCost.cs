/*
 * Builds and runs the SQL for a Crystal Reports asset operational cost report, for either vehicles
 * or containers, and loads the result into the report's data set. The constructor stores the
 * user's options and looks up a distance conversion factor. CustomizeReport then passes those
 * options as report parameters and fills session temporary tables with odometer and hour-meter
 * readings. It runs one batch whose final select turns consecutive readings into distance and
 * hours and adds haul, fuel and repair costs per asset or per asset type. The private builders
 * return SQL fragments that CustomizeReport stitches together with
 * MelveZo.CommonUtility.UnionQuery and a list of company codes, so they rely on the flags and
 * factor the constructor has already set.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace TxReport.ReportAssetOperationalCost
{
    /// <summary>
    /// Report plumbing comes from ReportBase.TxReport. The fields below decide which branch
    /// CustomizeReport takes and which filters the builders write into the SQL.
    /// </summary>
    public class Report_AssetOperationalCost : ReportBase.TxReport
    {
        /// <summary>
        /// Holds the selected truck numbers, container units or type codes; which kind depends on
        /// _detail and _isVehicle. The builders filter on it only when _bAllSelected is false.
        /// </summary>
        ArrayList _arraySelection;
        bool _bAllSelected;
        /// <summary>
        /// _companies are the codes the final report select is repeated for and also the text of
        /// the Companies parameter, while _allcompanies feed the reading tables #ODOM and #EHOUR.
        /// </summary>
        string[] _companies;
        string[] _allcompanies;
        /// <summary>
        /// True gives one row per asset, false one row per asset type. The flag also decides
        /// whether the selection holds asset numbers or type codes.
        /// </summary>
        bool _detail;
        /// <summary>
        /// Chooses the truck branch, with odometer, hours, haul and fuel, or the container branch,
        /// with hours only.
        /// </summary>
        bool _isVehicle;
        /// <summary>
        /// The five cost flags reach the report only as parameters; the SQL computes every cost
        /// column whatever their values.
        /// </summary>
        bool _partcost;
        bool _laborcost;
        bool _thirdpartycost;
        bool _drivercost;
        bool _fuelcost;
        /// <summary>
        /// _DistanceUOM is the unit asked for and _sysDistanceUOM the company's standard unit.
        /// </summary>
        string _DistanceUOM = "";
        string _sysDistanceUOM = "";
        /// <summary>
        /// Multiplies every odometer reading written into #ODOM, so with a factor of 1.5 a stored
        /// reading of 1000 becomes 1500.00. It stays 1 unless the constructor finds an lm06 row for
        /// the unit pair.
        /// </summary>
        decimal _factDist = 1;
        /// <summary>
        /// The range is inclusive, since every SQL comparison uses &gt;= and &lt;= or between. Both
        /// dates are written as yyyyMMdd with the invariant culture, a form SQL Server reads the
        /// same way under any language or date format setting.
        /// </summary>
        private DateTime _dtEnd;
        private DateTime _dtStart;

        /// <summary>
        /// The lm06 lookup runs here, once per report object. The company arrays must not be null,
        /// and the selection list must not be empty, because CustomizeReport joins and trims them.
        /// </summary>
        public Report_AssetOperationalCost(DateTime dtStart, DateTime dtEnd, string DistanceUOM, ArrayList arraySelection, bool bAllSelected, bool bDetail, bool bVehicle,
            bool drivercost, bool fuelcost, bool partcost, bool laborcost, bool thirdpartycost, string[] companies, string[] allcompanies)
        {
            // Report class, data set type, file name, default flag, margin and orientation are
            // fixed here. ReportDataSet is later replaced by the data set read in CustomizeReport.
            CrystalReport = new CrystalReport_AssetOperationalCost();
            ReportDataSet = new Dataset_AssetOperationalCost();

            ReportFileName = "CrystalReport_AssetOperationalCost.rpt";

            bDefaultReport= ReportBase.CustReport.bDefault_ReportAssetOperationalCost;

            TopMargin = 500;

            ReportOrientation = ReportBase.TxReportOrientation.Landscape;

            _bAllSelected = bAllSelected;
            _companies = companies;
            _allcompanies = allcompanies;
            _dtStart = dtStart;
            _dtEnd = dtEnd;
            _arraySelection = arraySelection;
            _DistanceUOM = DistanceUOM;
            _detail = bDetail;
            _isVehicle = bVehicle;
            _partcost = partcost;
            _laborcost = laborcost;
            _thirdpartycost = thirdpartycost;
            _drivercost = drivercost;
            _fuelcost = fuelcost;

            // The standard unit comes from the company record. The comparison that follows is an
            // ordinal, case-sensitive string match.
            TxObjects.TxCompany cmp = new TxObjects.TxCompany(true);
            _sysDistanceUOM = cmp.StandardDistanceUnit;

            if (!_sysDistanceUOM.Equals(DistanceUOM))
            {
                // Looks up the factor from the standard unit to the requested unit. Quotes are
                // doubled so a unit name holding an apostrophe cannot end the literal, and a null
                // requested unit is searched as an empty string.
                DataView dvDist = dbCompany.GetDataView("SELECT LM06_FACT FROM lm06 WHERE LM06_UOM1 = '" + _sysDistanceUOM.Replace("'", "''") + "' AND LM06_UOM2 = '" + (DistanceUOM ?? "").Replace("'", "''") + "'", "lm06");
                // With no lm06 row for this pair the factor stays 1 and readings go out
                // unconverted. With several rows only the first is used.
                if (dvDist.Count > 0)
                {
                    _factDist = (decimal)dvDist[0]["LM06_FACT"];
                }
            }
        }

        /// <summary>
        /// Sets every Crystal parameter, then builds and runs one SQL batch on a single connection
        /// and replaces ReportDataSet with the result, whose table is named rm05.
        /// </summary>
        public override bool CustomizeReport()
        {
            TxObjects.TxCompany cmp = new TxObjects.TxCompany(true);

            // Codes are joined for display, so {"A", "B"} gives "A, B".
            SetDiscreteParameterValue("Companies", string.Join(", ", _companies));
            SetDiscreteParameterValue("StartDate", _dtStart);
            SetDiscreteParameterValue("EndDate", _dtEnd);
            SetDiscreteParameterValue("Detail", _detail);
            SetDiscreteParameterValue("CurrUser", MelveZo.User.strUserId);
            SetDiscreteParameterValue("CompanyName", cmp.Name);
            SetDiscreteParameterValue("IsVehicle", _isVehicle);
            SetDiscreteParameterValue("partcost", _partcost);
            SetDiscreteParameterValue("laborcost", _laborcost);
            SetDiscreteParameterValue("thirdpartycost", _thirdpartycost);
            SetDiscreteParameterValue("drivercost", _drivercost);
            SetDiscreteParameterValue("fuelcost", _fuelcost);
            SetDiscreteParameterValue("DistanceUOM", _DistanceUOM);

            // Builds the IN list for the builders. In vehicle detail runs the items are truck
            // numbers and go in bare, so [12, 34] gives "12, 34". In every other mode they are
            // text codes, quoted with inner quotes doubled, so ["A'B", "C"] gives "'A''B', 'C'".
            string strSelected = "";
            for (int i = 0; i < _arraySelection.Count; i++)
            {
                if (_detail && _isVehicle)
                {
                    strSelected = strSelected + _arraySelection[i] + ", ";
                }
                else
                {
                    strSelected = strSelected + "'" + Convert.ToString(_arraySelection[i]).Replace("'", "''") + "', ";
                }
            }
            // Removes the trailing ", " left by the loop. An empty selection leaves the string
            // empty, and Substring(0, -2) then throws ArgumentOutOfRangeException, whether or not
            // _bAllSelected is set.
            strSelected = strSelected.Substring(0, strSelected.Length - 2);

            // These strings are pieces of one SQL batch. The ODOM strings fill #ODOM and the Conts
            // strings fill #EHOUR. stEhourCont, the stEhourTrucks strings and stEhourGroupBy make
            // up the report select.
            string stEhourContODOM = "";
            string stEhourContODOM1 = "";
            string stEhourContODOM2 = "";
            string stEhourConts = "";
            string stEhourConts1 = "";
            string stEhourConts2 = "";
            string stEhourCont = "";
            string stReportSql = "";
            string stEhourODOMTrucks = "";
            string stEhourTrucks = "";
            string stEhourTrucks1 = "";
            string stEhourTrucks2 = "";
            string stEhourGroupBy = "";
            // The scratch tables are temporary tables of this connection's session, so a run by
            // another user at the same time has its own and cannot drop or refill these.
            SqlConnection conn = dbCompany.GetConnection();

            #region Vehicle
            // Vehicle mode measures both distance and hours, so it needs two reading tables and
            // also adds haul and fuel cost.
            if (_isVehicle)
            {
                // #ODOM and #EHOUR are scratch tables filled by this run. They are dropped first so
                // rows left by an earlier run cannot join into this report, then recreated empty.
                dbCompany.ExcuteSqlNonQuery(" if object_id(N'tempdb..#EHOUR') is not null   \r\n" +
	                                            "drop table #EHOUR\r\n" +
                                            "if object_id(N'tempdb..#ODOM') is not null   \r\n" +
	                                            "drop table #ODOM\r\n\r\n" +

                                            "create table #ODOM (TRUCK int, REC_DATE smalldatetime, REC_ODOM decimal (18,2), compCode nvarchar(2)) \r\n" +
                                            "create table #EHOUR (TRUCK int, REC_DATE smalldatetime, REC_EHOUR decimal (18,2),compCode nvarchar(2))", conn);


                //create ehour version

                stEhourContODOM1 = "DECLARE @startdate smalldatetime, \r\n                " +
                "@enddate smalldatetime \r\n                " +
                "set @startdate = '" + _dtStart.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' \r\n                " +
                "set @enddate = '" + _dtEnd.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "'\r\n\r\n                " +
                "insert into #ODOM ";
                // The body uses @TRUXDB and @COMPANYCODE, which the batch never declares. It is
                // therefore not run as is but handed to UnionQuery with a company list.
                stEhourContODOM2 = _buildOdomForEHOURTypeSQL();
                // Readings are collected for every company in _allcompanies, not only the reported
                // ones. The text ahead of the body declares @startdate and @enddate once, so they
                // stay in scope for the whole batch, report select included.
                stEhourContODOM = MelveZo.CommonUtility.UnionQuery(stEhourContODOM1, stEhourContODOM2, "", _allcompanies, true);
                // ****** EHOUR
                stEhourConts1 = " insert into #EHOUR ";
                // Hour-meter readings go into #EHOUR the same way. This text carries no DECLARE
                // because the variables from the odometer part are still in scope.
                stEhourConts2 = _buildHoursForEHOURTypeSQL();
                stEhourConts = MelveZo.CommonUtility.UnionQuery(stEhourConts1, stEhourConts2, "", _allcompanies, true);

                stEhourCont = " \r\n                SELECT ";
                // Detail rows are keyed by truck number cast to varchar and described by truck
                // description. Summary rows are keyed by truck type and described by the CD13 type
                // description.
                if (_detail)
                {
                    stEhourCont = stEhourCont + " cast(truk as varchar) As Asset, truk_desc as Asset_Desc,";
                }
                else
                {
                    stEhourCont = stEhourCont + "truk_type as Asset,truk_vtdesc as Asset_Desc,";
                }
                // The select has three levels. Per-day rows come from the builders, level a sums
                // each truck's days per company, and level b plus this select sum across
                // companies. Distance and hours allow for meter rollover: if a day ends below its
                // start, the rollover value is added, so HOURRO 10000, start 9990 and end 5 give 5
                // + 10000 - 9990 = 15. Repair costs take max at level a because every day-row of a
                // truck carries the same period total; a sum would multiply it by the number of
                // days.
                stEhourCont = stEhourCont + " sum(hcost) as hcost,\r\n\t                sum(fcost) as fcost , \r\n" +
                "                    sum(totalhour) as totalhour,\r\n" +
                "                    sum(totalodm) as totalodm,\r\n" +
                "                    sum(partcost) as partcost,\r\n" +
                "                    sum(laborcost) as laborcost,\r\n" +
                "                    sum(outsidecost) as outsidecost\r\n" +
                "                from (\r\n" +
                "                    SELECT\r\n\t                truk, \r\n\t                a.truk_type,\r\n\t                a.truk_desc,\r\n\t                a.truk_vtdesc,\r\n" +
                "                    sum(isnull(hcost,0)) as hcost,\r\n\t                sum(isnull(fcost,0)) as fcost , \r\n" +
                "                    isnull(sum(case when endhour<starthour then endhour+a.TRUK_HOURRO-starthour else endhour-starthour end),0) as totalhour,\r\n" +
                "                    isnull(sum(case when endodm<startodm then endodm +a.TRUK_ODOMRO-startodm else endodm-startodm end),0) as totalodm,\r\n" +
                "                    max(isnull(partcost,0)) as partcost,\r\n" +
                "                    max(isnull(laborcost,0)) as laborcost,\r\n" +
                "                    max(isnull(outsidecost,0)) as outsidecost,\r\n" +
                "                    SY03_CODE\r\n" +
                "                FROM\r\n" +
                "                ( ";
                // Opens the select over TR01 and CD13 and the derived table T, which holds the
                // RM05 rows. The union all then appends the meter and fuel rows, whose columns
                // come in the same order, so T holds both.
                stEhourODOMTrucks = _buildODOMTypeSQL(strSelected);
                stEhourODOMTrucks = stEhourODOMTrucks + " union all ";
                stEhourTrucks = _buildEHourTypeSQL(strSelected);
                stEhourTrucks1 = stEhourODOMTrucks + stEhourTrucks;
                // Closes T and joins it to TR01 by truck number, then adds three per-truck repair
                // totals. These count RO01 rows with RO01_SDTE in range, no RO01_VDATE and a truck
                // set. Parts are RO03_TCOST less warranty and core credits. Outside cost is
                // ro05_cost less warranty credit. The final group by gives one row per truck and
                // date.
                stEhourTrucks2 = " )T on T.TRUK= @TRUXDB.dbo.TR01.TR01_NUMB\r\n" +
                "                left outer Join (\r\n" +
	            "                    select RO01_TRUK,sum(isnull(RO03_TCOST,0.00) - isnull(RO03_WARRCRED,0.00) - isnull(RO03_CORECRED,0.00)) as partcost\r\n" +
	            "                    from \r\n" +
                "                    (SELECT * FROM @TRUXDB.dbo.RO01 WHERE RO01_SDTE >=@startdate AND RO01_SDTE <=@enddate AND RO01_VDATE IS NULL and RO01_TRUK is not null) RO01\r\n" +
	            "                    inner join @TRUXDB.dbo.RO03 on RO01_ID=RO03_ROID\r\n" +
	            "                    left outer join @TRUXDB.dbo.PT01 on PT01_NUMBER = RO03_PART  and PT01_NUMBER is not null\r\n" +
                "                    group by RO01_TRUK\r\n                )RepairPartCost on @TRUXDB.dbo.TR01.TR01_NUMB=RepairPartCost.RO01_TRUK\r\n" +
                "                left outer Join (\r\n" +
	            "                    SELECT RO01_TRUK,sum(cost * isnull(dbo.fn_GetCost('EC01',ro04_mech,ro01_sdte),0.00)- isnull(ro04_warrcred,0.00)) as laborcost\r\n" +
	            "                    FROM \r\n" +
                "                    (SELECT * FROM @TRUXDB.dbo.RO01 WHERE RO01_SDTE >=@startdate AND RO01_SDTE <=@enddate AND RO01_VDATE IS NULL and RO01_TRUK is not null)RO01 \r\n" +
	            "                    Inner join @TRUXDB.dbo.RO04 ON RO01_ID=RO04_ROID  \r\n" +
	            "                    LEFT OUTER JOIN \r\n" +
	            "                    (SELECT sum(DATEDIFF(minute,ro06_stim,ro06_etim)/60.00 * cd37_prod) as cost, ro06_laborid,CD37_DESC from @TRUXDB.dbo.ro06 left outer join @TRUXDB.dbo.cd37 on cd37_code=ro06_lcode group by ro06_laborid,CD37_DESC)ro06 on ro06_laborid=ro04_id \r\n" +
	            "                    group by RO01_TRUK\r\n                )RepairLaborCost on @TRUXDB.dbo.TR01.TR01_NUMB=RepairLaborCost.RO01_TRUK\r\n" +
                "                left outer join \r\n                (\r\n" +
	            "                    select RO01_TRUK ,sum(ISNULL(ro05_cost,0.00)- ISNULL(RO05_WARRCRED,0)) as outsidecost \r\n" +
	            "                    from \r\n" +
                "                    (SELECT * FROM @TRUXDB.dbo.RO01 WHERE RO01_SDTE >=@startdate AND RO01_SDTE <=@enddate AND RO01_VDATE IS NULL and RO01_TRUK is not null) RO01\r\n" +
	            "                    inner join @TRUXDB.dbo.ro05 on RO05_ROID=RO01_ID and RO05_COST is not null\r\n" +
	            "                    group by RO01_TRUK\r\n                )RepairOutSideCost on @TRUXDB.dbo.TR01.TR01_NUMB=RepairOutSideCost.RO01_TRUK\r\n" +
	            "                group by \r\n" +
		        "                TR01_NUMB,\r\n" +
		        "                TR01_TYPE,\r\n" +
		        "                TR01_desc,\r\n" +
                "                TR01_ODOMRO,\r\n" +
                "                TR01_HOURRO,\r\n" +
		        "                CD13_DESC,\r\n" +
		        "                t.date ";
                stEhourTrucks1 = stEhourTrucks1 + stEhourTrucks2;
                // Closes level a, groups it per truck and company, then opens the last grouping,
                // which the detail flag completes.
                stEhourGroupBy = " )a\r\n" +
                "                group by truk, \r\n\t                a.truk_type,\r\n\t                a.truk_desc,\r\n\t                a.truk_vtdesc,\r\n" +
                "                    a.SY03_CODE\r\n" +
                "                )b\r\n" +
                "                group by ";
                // Detail groups per truck and orders by truck description. Summary groups per type
                // and orders by type description.
                if (_detail)
                {
                    stEhourGroupBy = stEhourGroupBy + " truk, truk_desc order by truk_desc";
                }
                else
                {
                    stEhourGroupBy = stEhourGroupBy + " truk_type, truk_vtdesc order by truk_vtdesc";
                }
                // The report select is repeated for each company in _companies, with the closing
                // group and order text passed as the last argument.
                stEhourCont = MelveZo.CommonUtility.UnionQuery(stEhourCont, stEhourTrucks1, stEhourGroupBy, _companies, true);

                // Order matters: both inserts run ahead of the select that reads #ODOM and #EHOUR.
                stReportSql = stEhourContODOM + stEhourConts + stEhourCont;

                // All queries run in one call on the same connection, so the scratch tables must
                // still exist here. They are dropped only after the data set is read.
                ReportDataSet = dbCompany.GetDataSet(stReportSql, "rm05", conn);

                dbCompany.ExcuteSqlNonQuery(" drop table #ODOM    " +
                                     "drop table #EHOUR  ", conn);

            }
            #endregion
            #region Container

            else
            {
                // Container mode uses hour meters only, so there is no #ODOM. #EHOUR here keys on
                // a container unit of up to 12 characters instead of an int truck number.
                dbCompany.ExcuteSqlNonQuery("if object_id(N'tempdb..#EHOUR') is not null  drop table #EHOUR  create table #EHOUR (CONT varchar(12), REC_DATE smalldatetime, REC_EHOUR decimal (18,2),compCode nvarchar(2))", conn);
                //create ehour version

                stEhourConts1 = "DECLARE @startdate smalldatetime, \r\n                " +
                "@enddate smalldatetime \r\n                " +
                "set @startdate = '" + _dtStart.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' \r\n                " +
                "set @enddate = '" + _dtEnd.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "'\r\n\r\n                " +
                "insert into #EHOUR ";
                // With no odometer part, the DECLARE of @startdate and @enddate sits at the head
                // of this hour insert instead.
                stEhourConts2 = _buildHoursForEHOURTypeSQL_Cont();
                stEhourConts = MelveZo.CommonUtility.UnionQuery(stEhourConts1, stEhourConts2, "", _allcompanies, true);

                // ****** EHOUR
                stEhourCont = " \r\n                SELECT ";
                // Detail rows use the container unit, and summary rows use the container type with
                // its CD16 description.
                if (_detail)
                {
                    stEhourCont = stEhourCont + " Cont As Asset, CONT_desc as Asset_Desc,";
                }
                else
                {
                    stEhourCont = stEhourCont + "CONT_type as Asset,CONT_ctdesc as Asset_Desc,";
                }
                // Haul, fuel and distance are constant zeros here, which keeps the column set of
                // the vehicle result. Hours use the same rollover rule with CONT_HOURRO, and
                // repair costs the same max-then-sum pattern as for trucks.
                stEhourCont = stEhourCont + " 0 as hcost,\r\n\t                0 as fcost , \r\n" +
                "                    isnull(sum(totalhour),0) as totalhour,\r\n" +
                "                    0 as totalodm,\r\n" +
                "                    sum(partcost) as partcost,\r\n" +
                "                    sum(laborcost) as laborcost,\r\n" +
                "                    sum(outsidecost) as outsidecost\r\n" +
                "                from (\r\n" +
                "                    SELECT\r\n\t                CONT, \r\n\t                a.CONT_type,\r\n\t                a.CONT_desc,\r\n\t                a.CONT_ctdesc,\r\n" +
                "                    0 as hcost,\r\n\t                0 as fcost , \r\n" +
                "                    isnull(sum(case when endhour<starthour then endhour+a.CONT_HOURRO-starthour else endhour-starthour end),0) as totalhour,\r\n" +
                "                    0 as totalodm,\r\n" +
                "                    max(isnull(partcost,0)) as partcost,\r\n" +
                "                    max(isnull(laborcost,0)) as laborcost,\r\n" +
                "                    max(isnull(outsidecost,0)) as outsidecost,\r\n" +
                "                    SY03_CODE\r\n" +
                "                FROM\r\n" +
                "                ( ";
                // Cleared so that the batch begins with the hour insert and its DECLARE.
                stEhourContODOM = "";
                stEhourTrucks = _buildEHourTypeSQL_Cont(strSelected);
                stEhourTrucks1 = stEhourTrucks;
                // Computes the same three repair totals as for vehicles, keyed on RO01_CONT and
                // joined on CI01_UNIT. The group by gives one row per container and date.
                stEhourTrucks2 = " )T on @TRUXDB.dbo.CI01.CI01_UNIT=T.CONT \r\n" +
                "                left outer Join (\r\n" +
                "                    select RO01_CONT,sum(isnull(RO03_TCOST,0.00) - isnull(RO03_WARRCRED,0.00) - isnull(RO03_CORECRED,0.00)) as partcost\r\n" +
                "                    from \r\n" +
                "                    (SELECT * FROM @TRUXDB.dbo.RO01 WHERE RO01_SDTE >=@startdate AND RO01_SDTE <=@enddate AND RO01_VDATE IS NULL and RO01_CONT is not null) RO01\r\n" +
                "                    inner join @TRUXDB.dbo.RO03 on RO01_ID=RO03_ROID\r\n" +
                "                    left outer join @TRUXDB.dbo.PT01 on PT01_NUMBER = RO03_PART  and PT01_NUMBER is not null\r\n" +
                "                    group by RO01_CONT\r\n                )RepairPartCost on @TRUXDB.dbo.CI01.CI01_UNIT=RepairPartCost.RO01_CONT\r\n" +
                "                left outer Join (\r\n" +
                "                    SELECT RO01_CONT,sum(cost * isnull(dbo.fn_GetCost('EC01',ro04_mech,ro01_sdte),0.00)- isnull(ro04_warrcred,0.00)) as laborcost\r\n" +
                "                    FROM \r\n" +
                "                    (SELECT * FROM @TRUXDB.dbo.RO01 WHERE RO01_SDTE >=@startdate AND RO01_SDTE <=@enddate AND RO01_VDATE IS NULL and RO01_CONT is not null)RO01 \r\n" +
                "                    Inner join @TRUXDB.dbo.RO04 ON RO01_ID=RO04_ROID  \r\n" +
                "                    LEFT OUTER JOIN \r\n" +
                "                    (SELECT sum(DATEDIFF(minute,ro06_stim,ro06_etim)/60.00 * cd37_prod) as cost, ro06_laborid,CD37_DESC from @TRUXDB.dbo.ro06 left outer join @TRUXDB.dbo.cd37 on cd37_code=ro06_lcode group by ro06_laborid,CD37_DESC)ro06 on ro06_laborid=ro04_id \r\n" +
                "                    group by RO01_CONT\r\n                )RepairLaborCost on @TRUXDB.dbo.CI01.CI01_UNIT=RepairLaborCost.RO01_CONT\r\n" +
                "                left outer join \r\n                (\r\n" +
                "                    select RO01_CONT ,sum(ISNULL(ro05_cost,0.00)- ISNULL(RO05_WARRCRED,0)) as outsidecost \r\n" +
                "                    from \r\n" +
                "                    (SELECT * FROM @TRUXDB.dbo.RO01 WHERE RO01_SDTE >=@startdate AND RO01_SDTE <=@enddate AND RO01_VDATE IS NULL and RO01_CONT is not null) RO01\r\n" +
                "                    inner join @TRUXDB.dbo.ro05 on RO05_ROID=RO01_ID and RO05_COST is not null\r\n" +
                "                    group by RO01_CONT\r\n                )RepairOutSideCost on @TRUXDB.dbo.CI01.CI01_UNIT=RepairOutSideCost.RO01_CONT\r\n" +
                "                group by \r\n" +
                "                CI01_UNIT,\r\n" +
                "                CI01_type,\r\n" +
                "                CI01_HOURRO,\r\n" +
                "                CD16_DESC,\r\n" +
                "                t.date ";
                stEhourTrucks1 = stEhourTrucks1 + stEhourTrucks2;
                stEhourGroupBy = " )a\r\n" +
                "                group by cont, \r\n\t                a.cont_type,\r\n\t                a.cont_desc,\r\n\t                a.cont_ctdesc,\r\n" +
                "                    a.SY03_CODE\r\n" +
                "                )b\r\n" +
                "                group by ";
                if (_detail)
                {
                    stEhourGroupBy = stEhourGroupBy + " cont, cont_desc order by cont_desc";
                }
                else
                {
                    stEhourGroupBy = stEhourGroupBy + " cont_type, cont_ctdesc order by cont_ctdesc";
                }
                stEhourCont = MelveZo.CommonUtility.UnionQuery(stEhourCont, stEhourTrucks1, stEhourGroupBy, _companies, true);
                // Here the batch is the hour insert followed by the report select.
                stReportSql = stEhourContODOM + stEhourConts + stEhourCont;

                ReportDataSet = dbCompany.GetDataSet(stReportSql, "rm05", conn);

                // #EHOUR is dropped only after the data set has been read.
                dbCompany.ExcuteSqlNonQuery(" drop table #EHOUR ", conn);

            }
            #endregion
            // The connection is closed only after the read and the drop, since the scratch tables
            // belong to its session.
            conn.Close();

            // Every path that reaches here returns true; failures leave as exceptions.
            return true;
        }
        /// <summary>
        /// Returns the start of the vehicle row set: TR01 with its CD13 type, left-joined to T. The
        /// first part of T comes from RM05. Per row, haul cost is the fn_GetCost rate of rm05_driv
        /// and of rm05_help times the hours each worked, and fuel cost is the fn_getfuelrate rate
        /// times rm05_fuel. The text stops inside T; CustomizeReport appends a union all, the
        /// _buildEHourTypeSQL text, the closing joins and the group by.
        /// </summary>
        private string _buildODOMTypeSQL(string strSelected)
        {
            string stODOMsql = " select \r\n" +
		        "                distinct TR01.TR01_NUMB as truk, \r\n" +
		        "\t\t\t\t\ttr01.TR01_TYPE as truk_type,\r\n" +
                "                tr01.tr01_DESC as truk_desc,\r\n" +
		        "\t\t\t\t\tCD13.CD13_DESC as truk_vtdesc,\r\n" +
                "                isnull(tr01.TR01_ODOMRO,0) as TRUK_ODOMRO,\r\n" +
                "                isnull(TR01.TR01_HOURRO,0) as TRUK_HOURRO,\r\n" +
		        "                t.date, \r\n" +
		        "                sum(t.starthour) as starthour, \r\n" +
		        "                sum(t.endhour) as endhour, \r\n" +
		        "                sum(t.startodm) as startodm, \r\n" +
		        "                sum(t.endodm) as endodm,\r\n" +
                "                SUM(isnull(haulcost,0)) AS hcost,\r\n" +
		        "                sum(isnull(fuelcost,0)) as fcost, \r\n" +
                "                max(isnull(RepairPartCost.partcost,0)) as partcost,\r\n" +
                "                max(isnull(RepairLaborCost.laborcost,0)) as laborcost,\r\n" +
                "                max(isnull(RepairOutSideCost.outsidecost,0)) as outsidecost,\r\n" +
		        "                @COMPANYCODE as SY03_CODE\r\n" +
	            "            from @TRUXDB.dbo.TR01 inner join @TRUXDB.dbo.CD13 on CD13.CD13_CODE=TR01.TR01_TYPE ";
            // The selection filter sits in the ON clause of inner joins, which drops rows just as
            // a WHERE would. It filters on truck numbers in detail mode and on type codes in
            // summary mode. With _bAllSelected set, no filter is added.
            if (!_bAllSelected && _detail)
            {
                stODOMsql = stODOMsql + " and TR01_NUMB in (" + strSelected + ") ";
            }
            if (!_bAllSelected && !_detail)
            {
                stODOMsql = stODOMsql + " and CD13_CODE in (" + strSelected + ") ";
            }
            // For example, rate 20 with clock-in 08:00 and clock-out 10:30 gives 20 × 150 / 60 =
            // 50, plus the same for rm05_help. Times come from an rm17 row with the same date,
            // route and person whose span covers rm05_tim1 to rm05_tim2. Without one, the row's
            // own times are used. Meter columns are zero here because the meter rows come from the
            // other part of T.
            stODOMsql = stODOMsql+ " left outer join \r\n" +
	            "            ( \r\n" +
		        "                select \r\n" +
		        "	                RM05_TRUK as TRUK, \r\n" +
		        "		                RM05_DATE as [DATE], \r\n" +
                "                        isnull(@TRUXDB.dbo.fn_GetCost('EC01',rm05_driv,rm05.rm05_date),0)* datediff(mi,isnull(rm17D.rm17_clockin,rm05_tim1),isnull(rm17D.rm17_clockout,rm05_tim2)) / 60.00  + isnull(@TRUXDB.dbo.fn_GetCost('EC01',rm05_help,rm05.rm05_date),0)* datediff(mi,isnull(rm17H.rm17_clockin,rm05_tim1),isnull(rm17H.rm17_clockout,rm05_tim2)) / 60.00  as haulcost,\r\n" +
		        "                        isnull(@TRUXDB.dbo.fn_getfuelrate(RM05_DATE,RM05_TRUK,RM05_fuom) * rm05_fuel,0) as fuelcost,\r\n" +
                "                        0 as STARTHOUR, \r\n" +
                "                        0 as ENDHOUR, \r\n" +
		        "                        0 as STARTODM, \r\n" +
		        "                        0 as ENDODM\r\n" +
		        "            from \r\n" +
		        "                @TRUXDB.dbo.RM05\r\n" +
		        "            inner join @TRUXDB.dbo.TR01 on TR01_NUMB = RM05_TRUK ";
            // The same filter applied inside T keeps unselected trucks' RM05 rows out of it.
            if (!_bAllSelected && _detail)
            {
                stODOMsql = stODOMsql + " and TR01_NUMB in (" + strSelected + ") ";
            }
            stODOMsql = stODOMsql + " inner join @TRUXDB.dbo.cd13 on TR01_TYPE = cd13.CD13_CODE";
            if (!_bAllSelected && !_detail)
            {
                stODOMsql = stODOMsql + " and CD13_CODE in (" + strSelected + ") ";
            }
            // Only RM05 rows whose route exists in rm01 and whose date falls in the range count.
            stODOMsql = stODOMsql + " inner join @TRUXDB.dbo.rm01 on rm01_numb=RM05_ROUT\r\n" +
                "                      left outer join  (select * from @TRUXDB.dbo.rm17) rm17D on rm05.rm05_date=rm17D.rm17_date and rm05.rm05_rout=rm17D.rm17_rout and rm05.rm05_driv=rm17D.rm17_driver and (rm17D.rm17_clockin <= rm05.rm05_tim1 and rm17D.rm17_clockout >= rm05.rm05_tim2)\r\n" +
                "                      left outer join  (select * from @TRUXDB.dbo.rm17) rm17H on rm05.rm05_date=rm17H.rm17_date and rm05.rm05_rout=rm17H.rm17_rout and rm05.rm05_help=rm17H.rm17_driver and (rm17H.rm17_clockin <= rm05.rm05_tim1 and rm17H.rm17_clockout >= rm05.rm05_tim2)\r\n" +
                "                      WHERE \r\n" +
		        "	                RM05_DATE >= @startdate and \r\n" +
		        "	                RM05_DATE <= @enddate ";
            return stODOMsql;
        }

        private string _buildEHourTypeSQL(string strSelected)
        {
            // The odometer, hour and ME01 fuel parts each leave the other columns at zero. Union
            // drops identical rows, and the outer group by sums the parts into one row per truck
            // and date. The join back to #ODOM or #EHOUR keeps a day only when the current company
            // holds a reading equal to that day's maximum, since the tables hold every company's
            // rows. haulcost is 0 because haul cost comes from the RM05 part.
            string stEHoursql = " select \r\n" +
		        "			        P.TRUK, \r\n" +
		        "			        P.[DATE],  \r\n" +
                "                    0 as haulcost,\r\n" +
		        "			        sum(isnull(p.fuelcost,0.00)) as fuelcost, \r\n" +
		        "			        sum(isnull(P.STARTHOUR,0.00)) as starthour, \r\n" +
		        "			        sum(isnull(P.ENDHOUR,0.00)) as endhour, \r\n" +
		        "			        sum(isnull(P.STARTODM,0.00)) as startodm, \r\n" +
		        "			        sum(isnulL(P.ENDODM,0.00)) as endodm\r\n" +
		        "		        from \r\n" +
		        "		        (\r\n" +
                "                    Select OD3.*\r\n" +
                "                    From\r\n" +
                "                    (\r\n" +
		        "			            select \r\n" +
		        "				            OD1.TRUCK as TRUK,\r\n" +
		        "				            OD1.[DATE],\r\n" +
		        "				            isnull(OD2.ODOM, 0) as STARTODM,\r\n" +
		        "				            isnull(OD1.ODOM, 0) as ENDODM,\r\n" +
		        "				            0 as STARTHOUR,\r\n" +
		        "				            0 as ENDHOUR,\r\n" +
                "                            0 as fuelcost\r\n" +
		        "			            from \r\n" +
		        "			            (\t\r\n" +
		        "				            select \r\n" +
		        "					            O1.*, \r\n" +
		        "					            row_number() over (partition by TRUCK order by [DATE], ODOM) as [ORDER]\r\n" +
		        "				            from \r\n" +
		        "				            ( \r\n" +
		        "					            select \r\n" +
		        "						            TRUCK, \r\n" +
		        "						            REC_DATE as [DATE],\r\n" +
		        "						            max(REC_ODOM) as ODOM\r\n" +
		        "					            from \r\n" +
		        "						            #ODOM\r\n" +
		        "					            group by \r\n" +
		        "						            truck,\r\n" +
		        "						            rec_date\r\n" +
		        "				            )O1\r\n" +
		        "			            )OD1\r\n" +
		        "			            left outer join \r\n" +
		        "			            (\t\r\n" +
		        "				            select \r\n" +
		        "					            O2.*, \r\n" +
		        "					            row_number() over (partition by TRUCK order by [DATE], ODOM) as [ORDER] \r\n" +
		        "				            from \r\n" +
		        "				            ( \r\n" +
		        "					            select \r\n" +
		        "						            TRUCK, \r\n" +
		        "						            REC_DATE as [DATE], \r\n" +
		        "						            max(REC_ODOM) as ODOM\r\n" +
		        "					            from \r\n" +
		        "						            #ODOM \r\n" +
		        "					            group by \r\n" +
		        "						            truck,\r\n" +
		        "						            rec_date\r\n" +
		        "				            )O2\r\n" +
		        "			            )OD2 on OD1.TRUCK = OD2.TRUCK and OD1.[ORDER] = OD2.[ORDER] + 1 \r\n" +
                "                        where OD1.[DATE] between @startdate and @enddate\r\n" +
                "                    )OD3\r\n" +
                "                    inner join (Select distinct TRUCK, REC_DATE ,REC_ODOM from #ODOM where compCode = @COMPANYCODE) OD4 on OD4.TRUCK=OD3.TRUK and  OD4.REC_DATE=OD3.[DATE] and OD4.REC_ODOM =OD3.ENDODM\r\n" +
                "\r\n                    union\r\n\r\n" +
                "                    Select EH3.*\r\n" +
                "                    From\r\n" +
                "                    (\r\n" +
		        "			            select \r\n" +
		        "				            EH1.TRUCK,EH1.[DATE],\r\n" +
		        "				            0 as STARTODM,\r\n" +
		        "				            0 as ENDODM,\r\n" +
		        "				            isnull(EH2.[HOUR], 0) as STARTHOUR,\r\n" +
		        "				            isnull(EH1.[HOUR], 0) as ENDHOUR,\r\n" +
                "                            0 as fuelcost\r\n" +
		        "			            from \r\n" +
		        "			            (\t\r\n" +
		        "				            select \r\n" +
		        "					            H1.*, \r\n" +
		        "					            row_number() over (partition by TRUCK order by [DATE], [HOUR]) as [ORDER]\r\n" +
		        "				            from \r\n" +
		        "				            ( \r\n" +
		        "					            select \r\n" +
		        "						            TRUCK, \r\n" +
		        "						            REC_DATE as [DATE], \r\n" +
		        "						            max(REC_EHOUR) as [HOUR]\r\n" +
		        "					            from \r\n" +
		        "						            #EHOUR \r\n" +
		        "					            group by \r\n" +
		        "						            TRUCK, \r\n" +
		        "						            REC_DATE\r\n" +
		        "				            )H1\r\n" +
		        "			            )EH1\r\n" +
		        "			            left outer join\r\n" +
		        "			            (\t\r\n" +
		        "				            select \r\n" +
		        "					            H2.*, \r\n" +
		        "					            row_number() over (partition by TRUCK order by [DATE], [HOUR]) as [ORDER]\r\n" +
		        "				            from \r\n" +
		        "				            ( \r\n" +
		        "					            select \r\n" +
		        "						            TRUCK, \r\n" +
		        "						            REC_DATE as [DATE], \r\n" +
		        "						            max(REC_EHOUR) as [HOUR]\r\n" +
		        "					            from \r\n" +
		        "						            #EHOUR \r\n" +
		        "					            group by \r\n" +
		        "						            TRUCK, \r\n" +
		        "						            REC_DATE\r\n" +
		        "				            )H2\r\n" +
		        "			            )EH2 on EH1.TRUCK = EH2.TRUCK and EH1.[ORDER] = EH2.[ORDER]+1 \t\r\n" +
                "                        where  EH1.[DATE] between @startdate and @enddate\r\n" +
                "                    )EH3 \r\n" +
                "                    inner join (Select distinct TRUCK, REC_DATE ,REC_EHOUR from #EHOUR where compCode = @COMPANYCODE)EH4 on EH4.TRUCK=EH3.TRUCK and  EH4.REC_DATE=EH3.[DATE] and EH4.REC_EHOUR =EH3.ENDHOUR\r\n" +
                "\r\n" +
		        "			        union\r\n" +
		        "			        select \r\n" +
		        "				        TRUK, \r\n" +
		        "				        [DATE], \r\n" +
		        "				        0 as STARTODM,\r\n" +
		        "				        0 as ENDODM,\r\n" +
		        "				        0 as STARTHOUR,\r\n" +
		        "				        0 as ENDHOUR,\r\n" +
		        "				        sum(F.fuelcost) as fuelcost\r\n" +
		        "			        from \r\n" +
		        "			        (  \r\n" +
		        "				        select \r\n" +
		        "					        ME01_TRUK as TRUK, \r\n" +
		        "					        ME01_DATE as [DATE], \r\n" +
                "                           @TRUXDB.dbo.fn_getfuelrate(ME01_DATE, ME01_TRUK, ME01_FUOM) * ME01_FUEL as fuelcost\r\n" +
		        "				        from \r\n" +
		        "					        @TRUXDB.dbo.ME01 \r\n" +
		        "				        where \r\n" +
		        "					        ME01_DATE >= @startdate and \r\n" +
		        "					        ME01_DATE <= @enddate and ME01_FUEL is not null\r\n" +
		        "			        )F\r\n" +
		        "			        group by \r\n" +
		        "				        TRUK, \r\n" +
		        "				        [DATE]\r\n" +
		        "		        )P\r\n" +
		        "		        inner join @TRUXDB.dbo.TR01 on TR01_NUMB = TRUK ";
            // Applies the same selection filter as the RM05 part, here on the inner joins to TR01
            // and CD13.
            if (!_bAllSelected && _detail)
            {
                stEHoursql = stEHoursql + " and TR01_NUMB in (" + strSelected + ") ";
            }
            stEHoursql = stEHoursql + " inner join @TRUXDB.dbo.CD13 on TR01_TYPE = CD13_CODE";
            if (!_bAllSelected && !_detail)
            {
                stEHoursql =stEHoursql + " and CD13_CODE in (" + strSelected + ") ";
            }
            // Rows dated before @startdate took part in the ranking only as predecessors, and the
            // range check leaves them out of the result.
            stEHoursql = stEHoursql + " where \r\n" +
		        "			        P.[DATE] >= @startdate and \r\n" +
		        "			        P.[DATE] <= @enddate\r\n" +
		        "		        group by \r\n" +
		        "			        p.TRUK,\r\n" +
		        "			        p.DATE ";
            return stEHoursql;
        }

        private string _buildOdomForEHOURTypeSQL()
        {
            // The factor is written with the invariant culture, so it always has a dot, as in 1.5.
            // A comma, as in 1,5, would be read by SQL as two columns. Converting here puts every
            // later distance in the requested unit.
            return "select \t\r\n" +
		        "		            TRUK, \r\n" +
		        "		            [DATE], \r\n" +
		        "		            ODOM*" + _factDist.ToString(CultureInfo.InvariantCulture) + ", \r\n" +
		        "                    @COMPANYCODE as compCode" +
	            "           FROM\r\n" +
	            "            (\r\n" +
                "                    select \r\n" +
		        "			            RM05_TRUK as TRUK, \r\n" +
		        "			            RM05_DATE as [DATE], \r\n" +
		        "			            RM05_ODM1 as ODOM\r\n" +
		        "		            from \r\n" +
		        "			            @TRUXDB.dbo.RM05 \r\n" +
		        "		            inner join @TRUXDB.dbo.rm01 on rm01_numb=rm05_rout\r\n" +
		        "		            where \r\n" +
		        "			            (RM05_DATE between @startdate and @enddate) and isnull(RM05_ODM1, 0) > 0\r\n" +
		        "		            union\r\n" +
		        "		            select \r\n" +
		        "			            RM05_TRUK as TRUK, \r\n" +
		        "			            RM05_DATE as [DATE], \r\n" +
		        "			            RM05_ODM2 as ODOM\r\n" +
		        "		            from \r\n" +
		        "			            @TRUXDB.dbo.RM05 \r\n" +
		        "		            inner join @TRUXDB.dbo.rm01 on rm01_numb=rm05_rout\r\n" +
		        "		            where \r\n" +
		        "			            (RM05_DATE between @startdate and @enddate) and isnull(RM05_ODM2, 0) > 0\r\n" +
		        "		            union \r\n" +
		        "		            select \r\n" +
		        "			            RM05.RM05_TRUK as TRUK, \r\n" +
		        "			            RM05.RM05_DATE as [DATE], \r\n" +
		        "			            max(RM05.RM05_ODM2) as ODOM\r\n" +
		        "		            from \r\n" +
		        "			            @TRUXDB.dbo.RM05\r\n" +
		        "		            inner join \r\n" +
		        "		            ( \r\n" +
		        "			            select \r\n" +
		        "				            RM05_TRUK, \r\n" +
		        "				            max(RM05_DATE) as RM05_DATE\r\n" +
		        "			            from \r\n" +
		        "				            @TRUXDB.dbo.RM05 \r\n" +
		        "			            where \r\n" +
		        "				            RM05_DATE < @startdate  and \r\n" +
		        "				            isnull(RM05_ODM2, 0) > 0\r\n" +
		        "			            group by \r\n" +
		        "				            RM05_TRUK\r\n" +
		        "		            )RR on RM05.RM05_TRUK = RR.RM05_TRUK and RM05.RM05_DATE = RR.RM05_DATE\r\n" +
		        "		            inner join @TRUXDB.dbo.rm01 on rm01_numb=rm05_rout\r\n" +
		        "		            group by \r\n" +
		        "			            RM05.RM05_TRUK, \r\n" +
		        "			            RM05.RM05_DATE\r\n" +
		        "		            union    \r\n" +
		        "		            select \r\n" +
		        "			            ME01_TRUK as TRUK, \r\n" +
		        "			            ME01_DATE as [DATE], \r\n" +
		        "			            ME01_ENDODOM as ODOM\r\n" +
		        "		            from \r\n" +
		        "			            @TRUXDB.dbo.ME01 \r\n" +
		        "		            where \r\n" +
		        "			            (ME01_DATE between @startdate and @enddate) and \r\n" +
		        "			            isnull(ME01_ENDODOM, 0) > 0\r\n" +
		        "		            union \r\n" +
		        "		            select \r\n" +
		        "			            ME01.ME01_TRUK as TRUK, \r\n" +
		        "			            ME01.ME01_DATE as [DATE], \r\n" +
		        "			            max(ME01.ME01_ENDODOM) as ODOM\r\n" +
		        "		            from \r\n" +
		        "			            @TRUXDB.dbo.ME01\r\n" +
		        "		            inner join \r\n" +
		        "		            ( \r\n" +
		        "			            select \r\n" +
		        "				            ME01_TRUK, \r\n" +
		        "				            max(ME01_DATE) as ME01_DATE\r\n" +
		        "			            from \r\n" +
		        "				            @TRUXDB.dbo.ME01 \r\n" +
		        "			            where \r\n" +
		        "				            ME01_DATE < @startdate and\r\n" +
		        "				            isnull(ME01_ENDODOM, 0) > 0\r\n" +
		        "			            group by \r\n" +
		        "				            ME01_TRUK\r\n" +
		        "		            )MM on ME01.ME01_TRUK = MM.ME01_TRUK and ME01.ME01_DATE = MM.ME01_DATE\r\n" +
		        "		            group by \r\n" +
		        "			            ME01.ME01_TRUK, \r\n" +
		        "			            ME01.ME01_DATE\r\n" +
		        "		            union \r\n" +
		        "		            select \r\n" +
		        "			            RO01_TRUK as TRUK, \r\n" +
		        "			            RO01_SDTE as [DATE], \r\n" +
		        "			            RO01_ODOM as ODOM\r\n" +
		        "		            from \r\n" +
		        "			            @TRUXDB.dbo.RO01 \r\n" +
		        "		            where \r\n" +
		        "			            RO01_VDATE is null and \r\n" +
		        "			            RO01_EDTE is not null and \r\n" +
		        "			            (RO01_SDTE between @startdate and @enddate) and \r\n" +
		        "			            isnull(RO01_ODOM, 0) > 0\r\n" +
		        "		            union \r\n" +
		        "		            select \r\n" +
		        "			            RO01.RO01_TRUK as TRUK, \r\n" +
		        "			            RO01.RO01_SDTE as [DATE], \r\n" +
		        "			            max(RO01.RO01_ODOM) as ODOM\r\n" +
		        "		            from \r\n" +
		        "			            @TRUXDB.dbo.RO01\r\n" +
		        "		            inner join \r\n" +
		        "		            ( \r\n" +
		        "			            select \r\n" +
		        "				            RO01_TRUK, \r\n" +
		        "				            max(RO01_SDTE) as RO01_SDTE\r\n" +
		        "			            from \r\n" +
		        "				            @TRUXDB.dbo.RO01 \r\n" +
		        "			            where \r\n" +
		        "				            RO01_VDATE is null and \r\n" +
		        "				            RO01_EDTE is not null and \r\n" +
		        "				            RO01_SDTE < @startdate and \r\n" +
		        "				            isnull(RO01_ODOM, 0) > 0\r\n" +
		        "			            group by \r\n" +
		        "				            RO01_TRUK\r\n" +
		        "		            )RR on RO01.RO01_TRUK = RR.RO01_TRUK and RO01.RO01_SDTE = RR.RO01_SDTE\r\n" +
		        "		            group by \r\n" +
		        "			            RO01.RO01_TRUK, \r\n" +
		        "			            RO01.RO01_SDTE\r\n" +
	            "            )a ";
        }

        private string _buildHoursForEHOURTypeSQL()
        {
            return " select \r\n"+
		        "		            TRUK, \r\n" +
		        "		            [DATE], \r\n" +
		        "		            [HOUR], \r\n" +
		        "                    @COMPANYCODE as compCode" +
	            "           FROM\r\n" +
	            "            (\r\n" +
		        "		            select \r\n" +
		        "			            RM05_TRUK as TRUK, \r\n" +
		        "			            RM05_DATE as [DATE], \r\n" +
		        "			            RM05_ENDHOUR as [HOUR]\r\n" +
		        "		            from \r\n" +
		        "			            @TRUXDB.dbo.RM05 \r\n" +
		        "		            inner join @TRUXDB.dbo.rm01 on rm01_numb=rm05_rout\r\n" +
		        "		            where \r\n" +
		        "			            (RM05_DATE between @startdate and @enddate) and \r\n" +
		        "			            isnull(RM05_ENDHOUR, 0.0) > 0.0\r\n" +
		        "		            union \r\n" +
		        "		            select \r\n" +
		        "			            RM05.RM05_TRUK as TRUK, \r\n" +
		        "			            RM05.RM05_DATE as [DATE], \r\n" +
		        "			            max(RM05.RM05_ENDHOUR) as [HOUR]\r\n" +
		        "		            from \r\n" +
		        "			            @TRUXDB.dbo.RM05\r\n" +
		        "		            inner join \r\n" +
		        "		            ( \r\n" +
		        "			            select \r\n" +
		        "				            RM05_TRUK, \r\n" +
		        "				            max(RM05_DATE) as RM05_DATE\r\n" +
		        "			            from \r\n" +
		        "				            @TRUXDB.dbo.RM05 \r\n" +
		        "			            where \r\n" +
		        "				            RM05_DATE < @startdate and \r\n" +
		        "				            isnull(RM05_ENDHOUR, 0.0) > 0.0 \r\n" +
		        "			            group by \r\n" +
		        "				            RM05_TRUK\r\n" +
		        "		            )RR on RM05.RM05_TRUK = RR.RM05_TRUK and RM05.RM05_DATE = RR.RM05_DATE\r\n" +
		        "		            inner join @TRUXDB.dbo.rm01 on rm01_numb=rm05_rout\r\n" +
		        "		            group by \r\n" +
		        "			            RM05.RM05_TRUK, \r\n" +
		        "			            RM05.RM05_DATE\r\n" +
		        "		            union \r\n" +
		        "		            select \r\n" +
		        "			            ME01_TRUK as TRUK, \r\n" +
		        "			            ME01_DATE as [DATE], \r\n" +
		        "			            ME01_ENDHOUR as [HOUR]\r\n" +
		        "		            from \r\n" +
		        "			            @TRUXDB.dbo.ME01 \r\n" +
		        "		            where \r\n" +
		        "			            (ME01_DATE between @startdate and @enddate) and \r\n" +
		        "			            isnull(ME01_ENDHOUR, 0.0) > 0.0\r\n" +
		        "		            union \r\n" +
		        "		            select \r\n" +
		        "			            ME01.ME01_TRUK as TRUK, \r\n" +
		        "			            ME01.ME01_DATE as [DATE], \r\n" +
		        "			            max(ME01.ME01_ENDHOUR) as [HOUR]\r\n" +
		        "		            from \r\n" +
		        "			            @TRUXDB.dbo.ME01\r\n" +
		        "		            inner join \r\n" +
		        "		            ( \r\n" +
		        "			            select \r\n" +
		        "				            ME01_TRUK, \r\n" +
		        "				            max(ME01_DATE) as ME01_DATE\r\n" +
		        "			            from \r\n" +
		        "				            @TRUXDB.dbo.ME01 \r\n" +
		        "			            where \r\n" +
		        "				            ME01_DATE < @startdate and \r\n" +
		        "				            isnull(ME01_ENDHOUR, 0.0) > 0.0\r\n" +
		        "			            group by\r\n" +
		        "				            ME01_TRUK\r\n" +
		        "		            )MM on ME01.ME01_TRUK = MM.ME01_TRUK and ME01.ME01_DATE = MM.ME01_DATE\r\n" +
		        "		            group by \r\n" +
		        "			            ME01.ME01_TRUK, \r\n" +
		        "			            ME01.ME01_DATE\r\n" +
		        "		            union \r\n" +
		        "		            select \r\n" +
		        "			            RO01_TRUK as TRUK, \r\n" +
		        "			            RO01_SDTE as [DATE], \r\n" +
		        "			            RO01_HOUR as [HOUR]\r\n" +
		        "		            from \r\n" +
		        "			            @TRUXDB.dbo.RO01 \r\n" +
		        "		            where \r\n" +
		        "			            RO01_VDATE is null and \r\n" +
		        "			            RO01_EDTE is not null and \r\n" +
		        "			            (RO01_SDTE between @startdate and @enddate) and \r\n" +
		        "			            isnull(RO01_HOUR, 0.0) > 0.0\r\n" +
		        "		            union \r\n" +
		        "		            select \r\n" +
		        "			            RO01.RO01_TRUK as TRUK, \r\n" +
		        "			            RO01.RO01_SDTE as [DATE], \r\n" +
		        "			            max(RO01.RO01_HOUR) as [HOUR]\r\n" +
		        "		            from \r\n" +
		        "			            @TRUXDB.dbo.RO01\r\n" +
		        "		            inner join \r\n" +
		        "		            ( \r\n" +
		        "			            select \r\n" +
		        "				            RO01_TRUK, \r\n" +
		        "				            max(RO01_SDTE) as RO01_SDTE\r\n" +
		        "			            from \r\n" +
		        "				            @TRUXDB.dbo.RO01 \r\n" +
		        "			            where \r\n" +
		        "				            RO01_VDATE is null and \r\n" +
		        "				            RO01_EDTE is not null and \r\n" +
		        "				            RO01_SDTE < @startdate and \r\n" +
		        "				            isnull(RO01_HOUR, 0.0) > 0.0\r\n" +
		        "			            group by \r\n" +
		        "				            RO01_TRUK\r\n" +
		        "		            )RR on RO01.RO01_TRUK = RR.RO01_TRUK and RO01.RO01_SDTE = RR.RO01_SDTE\r\n" +
		        "		            group by \r\n" +
		        "			            RO01.RO01_TRUK, \r\n" +
		        "			            RO01.RO01_SDTE\r\n" +
                "           )a ";
        }
        /// <summary>
        /// Acts as the container counterpart of the vehicle row set. Each CI01 unit with its CD16
        /// type is left-joined to daily start and end hours, built by the same rank-and-previous
        /// method on #EHOUR. CONT_DESC is unit, '-', type, so unit C12 of type R gives C12-R. The
        /// text stops before the closing join, which CustomizeReport appends together with the
        /// repair totals and group by.
        /// </summary>
        private string _buildEHourTypeSQL_Cont(string strSelected)
        {
            string stEHoursql = " select \r\n" +
		        "		            distinct CI01.CI01_UNIT as CONT, \r\n" +
                "                   CI01.CI01_TYPE as CONT_TYPE,\r\n" +
                "                   CI01.CI01_UNIT+'-'+CI01.CI01_TYPE as CONT_DESC,\r\n" +
                "                   CD16.CD16_DESC as CONT_CTDESC,\r\n" +
                "                   isnull(CI01.CI01_HOURRO,0) CONT_HOURRO,\r\n" +
		        "		            t.date, \r\n" +
		        "		            sum(t.starthour) as starthour, \r\n" +
		        "		            sum(t.endhour) as endhour, \r\n" +
		        "		            sum(t.startodm) as startodm, \r\n" +
		        "		            sum(t.endodm) as endodm,\r\n" +
                "                   0 AS hcost,\r\n" +
		        "		            0 as fcost, \r\n" +
                "                   max(isnull(RepairPartCost.partcost,0)) as partcost,\r\n" +
                "                   max(isnull(RepairLaborCost.laborcost,0)) as laborcost,\r\n" +
                "                   max(isnull(RepairOutSideCost.outsidecost,0)) as outsidecost,\r\n" +
		        "		            @COMPANYCODE as SY03_CODE" +
	            "            from @TRUXDB.dbo.CI01 inner join @TRUXDB.dbo.CD16 on CI01_TYPE = CD16_CODE ";
            // Filters on CI01_UNIT in detail mode or on CD16_CODE in summary mode, inside the
            // inner join to CD16.
            if (!_bAllSelected && _detail)
            {
                stEHoursql = stEHoursql + " and CI01_UNIT in (" + strSelected + ") ";
            }
            if (!_bAllSelected && !_detail)
            {
                stEHoursql = stEHoursql + " and CD16_CODE in (" + strSelected + ") ";
            }
            // Odometer, haul and fuel columns are zero to match the vehicle layout. The join back
            // to #EHOUR keeps a day only when this company holds a reading equal to the day's
            // maximum.
            stEHoursql = stEHoursql + "left outer join                 \r\n" +
		        "            ( \r\n" +
                "                    select \r\n" +
		        "			        P.CONT, \r\n" +
		        "			        P.[DATE],  \r\n" +
                "                    0 as haulcost,\r\n" +
		        "			        0 as fuelcost, \r\n" +
		        "			        sum(isnull(P.STARTHOUR,0.00)) as starthour, \r\n" +
		        "			        sum(isnull(P.ENDHOUR,0.00)) as endhour, \r\n" +
		        "			        0 as startodm, \r\n" +
		        "			        0 as endodm\r\n" +
		        "		        from \r\n" +
		        "		        (\r\n" +
                "                    Select EH3.*\r\n" +
                "                    From\r\n" +
                "                    (\r\n" +
		        "			            select \r\n" +
		        "				            EH1.CONT,EH1.[DATE],\r\n" +
		        "				            isnull(EH2.[HOUR], 0) as STARTHOUR,\r\n" +
		        "				            isnull(EH1.[HOUR], 0) as ENDHOUR\r\n" +
		        "			            from \r\n" +
		        "			            (\t\r\n" +
		        "				            select \r\n" +
		        "					            H1.*, \r\n" +
		        "					            row_number() over (partition by CONT order by [DATE], [HOUR]) as [ORDER]\r\n" +
		        "				            from \r\n" +
		        "				            ( \r\n" +
		        "					            select \r\n" +
		        "						            CONT, \r\n" +
		        "						            REC_DATE as [DATE], \r\n" +
		        "						            max(REC_EHOUR) as [HOUR]\r\n" +
		        "					            from \r\n" +
		        "						            #EHOUR \r\n" +
		        "					            group by \r\n" +
		        "						            CONT, \r\n" +
		        "						            REC_DATE\r\n" +
		        "				            )H1\r\n" +
		        "			            )EH1\r\n" +
		        "			            left outer join\r\n" +
		        "			            (\t\r\n" +
		        "				            select \r\n" +
		        "					            H2.*, \r\n" +
		        "					            row_number() over (partition by CONT order by [DATE], [HOUR]) as [ORDER]\r\n" +
		        "				            from \r\n" +
		        "				            ( \r\n" +
		        "					            select \r\n" +
		        "						            CONT, \r\n" +
		        "						            REC_DATE as [DATE], \r\n" +
		        "						            max(REC_EHOUR) as [HOUR]\r\n" +
		        "					            from \r\n" +
		        "						            #EHOUR \r\n" +
		        "					            group by \r\n" +
		        "						            CONT, \r\n" +
		        "						            REC_DATE\r\n" +
		        "				            )H2\r\n" +
		        "			            )EH2 on EH1.CONT = EH2.CONT and EH1.[ORDER] = EH2.[ORDER]+1  \r\n" +
		        "			            where \r\n" +
		        "				            EH1.[DATE] between @startdate and @enddate\r\n" +
                "                    )EH3\r\n" +
                "                    inner join (Select distinct CONT, REC_DATE ,REC_EHOUR from #EHOUR where compCode = @COMPANYCODE)EH4 on EH4.CONT=EH3.CONT and EH4.REC_DATE=EH3.[DATE] and EH4.REC_EHOUR =EH3.ENDHOUR\r\n" +
                "        )P\r\n" +
		        "        inner join @TRUXDB.dbo.CI01 on CI01_UNIT = CONT ";
            // The selection is repeated on the inner joins of the derived table, so only selected
            // units reach it.
            if (!_bAllSelected && _detail)
            {
                stEHoursql = stEHoursql + " and CI01_UNIT in (" + strSelected + ") ";
            }
            stEHoursql = stEHoursql + " inner join @TRUXDB.dbo.CD16 on CI01_TYPE = CD16_CODE";
            if (!_bAllSelected && !_detail)
            {
                stEHoursql = stEHoursql + " and CD16_CODE in (" + strSelected + ") ";
            }
            // Pre-start readings served only as predecessors, and this range check drops their
            // rows.
            stEHoursql = stEHoursql + " where \r\n" +
		        "			        P.[DATE] >= @startdate and \r\n" +
		        "			        P.[DATE] <= @enddate\r\n" +
		        "		        group by \r\n" +
		        "			        p.CONT,\r\n" +
		        "			        p.DATE ";
            return stEHoursql;
        }
        private string _buildHoursForEHOURTypeSQL_Cont()
        {
            return " select \r\n" +
		        "		            CONT, \r\n" +
		        "		            [DATE], \r\n" +
		        "		            [HOUR], \r\n" +
		        "                    @COMPANYCODE as compCode" +
	            "           FROM\r\n" +
	            "            (" +
		        "		            select \r\n" +
		        "			            ME01_CONT as CONT, \r\n" +
		        "			            ME01_DATE as [DATE], \r\n" +
		        "			            ME01_ENDHOUR as [HOUR]\r\n" +
		        "		            from \r\n" +
		        "			            @TRUXDB.dbo.ME01 \r\n" +
		        "		            where \r\n" +
		        "			            (ME01_DATE between @startdate and @enddate) and \r\n" +
		        "			            isnull(ME01_ENDHOUR, 0.0) > 0.0\r\n" +
		        "		            union \r\n" +
		        "		            select \r\n" +
		        "			            ME01.ME01_CONT as CONT, \r\n" +
		        "			            ME01.ME01_DATE as [DATE], \r\n" +
		        "			            max(ME01.ME01_ENDHOUR) as [HOUR]\r\n" +
		        "		            from \r\n" +
		        "			            @TRUXDB.dbo.ME01\r\n" +
		        "		            inner join \r\n" +
		        "		            ( \r\n" +
		        "			            select \r\n" +
		        "				            ME01_CONT, \r\n" +
		        "				            max(ME01_DATE) as ME01_DATE\r\n" +
		        "			            from \r\n" +
		        "				            @TRUXDB.dbo.ME01 \r\n" +
		        "			            where \r\n" +
		        "				            ME01_DATE < @startdate and \r\n" +
		        "				            isnull(ME01_ENDHOUR, 0.0) > 0.0\r\n" +
		        "			            group by\r\n" +
		        "				            ME01_CONT\r\n" +
		        "		            )MM on ME01.ME01_CONT = MM.ME01_CONT and ME01.ME01_DATE = MM.ME01_DATE\r\n" +
		        "		            group by \r\n" +
		        "			            ME01.ME01_CONT, \r\n" +
		        "			            ME01.ME01_DATE\r\n" +
		        "		            union \r\n" +
		        "		            select \r\n" +
		        "			            RO01_CONT as CONT, \r\n" +
		        "			            RO01_SDTE as [DATE], \r\n" +
		        "			            RO01_HOUR as [HOUR]\r\n" +
		        "		            from \r\n" +
		        "			            @TRUXDB.dbo.RO01 \r\n" +
		        "		            where \r\n" +
		        "			            RO01_VDATE is null and \r\n" +
		        "			            RO01_EDTE is not null and \r\n" +
		        "			            (RO01_SDTE between @startdate and @enddate) and \r\n" +
		        "			            isnull(RO01_HOUR, 0.0) > 0.0\r\n" +
		        "		            union \r\n" +
		        "		            select \r\n" +
		        "			            RO01.RO01_CONT as CONT, \r\n" +
		        "			            RO01.RO01_SDTE as [DATE], \r\n" +
		        "			            max(RO01.RO01_HOUR) as [HOUR]\r\n" +
		        "		            from \r\n" +
		        "			            @TRUXDB.dbo.RO01\r\n" +
		        "		            inner join \r\n" +
		        "		            ( \r\n" +
		        "			            select \r\n" +
		        "				            RO01_CONT, \r\n" +
		        "				            max(RO01_SDTE) as RO01_SDTE\r\n" +
		        "			            from \r\n" +
		        "				            @TRUXDB.dbo.RO01 \r\n" +
		        "			            where \r\n" +
		        "				            RO01_VDATE is null and \r\n" +
		        "				            RO01_EDTE is not null and \r\n" +
		        "				            RO01_SDTE < @startdate and \r\n" +
		        "				            isnull(RO01_HOUR, 0.0) > 0.0\r\n" +
		        "			            group by \r\n" +
		        "				            RO01_CONT\r\n" +
		        "		            )RR on RO01.RO01_CONT = RR.RO01_CONT and RO01.RO01_SDTE = RR.RO01_SDTE\r\n" +
		        "		            group by \r\n" +
		        "			            RO01.RO01_CONT, \r\n" +
		        "			            RO01.RO01_SDTE\r\n" +
                "           )a ";
        }
    }
}
