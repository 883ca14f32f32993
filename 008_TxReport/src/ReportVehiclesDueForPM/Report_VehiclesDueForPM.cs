/*
 * Builds and runs the query behind a report of vehicles or containers and how far each is through
 * its PM schedules. The constructor fixes the Crystal report, page layout and filter values.
 * CustomizeReport then uses those fields in one pass. It picks a column list, gets the base query
 * from VehicleDueForPMQuery and appends AND filters and an ordering. It loads the rows into a new
 * DataSet that replaces ReportDataSet, then sets the report's display parameters. The _container
 * flag steers every branch: table prefix TR01 or CI01, distance columns, and label wording.
 */
using System;
using TxReport.ReportBase;

namespace TxReport.ReportVehiclesDueForPM
{
    /// <summary>
    /// Vehicles due for PM report
    /// </summary>
    public class Report_VehiclesDueForPM : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// When true, CustomizeReport adds a clause keeping only rows where some interval's
        /// remaining amount has run out.
        /// </summary>
        private bool _onlyOverdue;
        /// <summary>
        /// Switches every query piece from vehicle columns (TR01) to container columns (CI01).
        /// Container rows carry no distance data.
        /// </summary>
        private bool _container;
        /// <summary>
        /// "-1" means all units. Two spaces selects rows whose unit number is null, because the
        /// filter maps null to two spaces.
        /// </summary>
        private string _vehicleCode = "";
        private string _vehicleCodeDesc = "";
        /// <summary>
        /// An empty string means all types. Two spaces selects rows with a null type.
        /// </summary>
        private string _vehicleType = "";
        private string _vehicleTypeDesc = "";
        private string _uom = "";
        private string _uomDesc = "";
        /// <summary>
        /// Blank (after trimming) or "0" means all PM schedules. Any other value is compared with
        /// PM01_ID.
        /// </summary>
        private string _pmCode = "";
        private string _pmDesc = "";
        /// <summary>
        /// Passed unchanged to the report's "sort" parameter. The constructor always overwrites the
        /// -1 default.
        /// </summary>
        private int _sort = -1;

        /// <summary>
        /// Only stores settings and filter values. No database work happens until CustomizeReport
        /// runs.
        /// </summary>
        public Report_VehiclesDueForPM(string vehicleType, string vehicleTypeDesc, 
            string vehicleCode,  string vehicleCodeDesc, string uom, string uomDesc,
            bool onlyOverdue, bool container, string pmcode, string pmDesc, int sort)
        {
            // ReportDataSet starts as the typed dataset here, but CustomizeReport replaces it with
            // the untyped DataSet it fills.
            CrystalReport = new CrystalReport_VehiclesDueForPM();
            ReportDataSet = new Dataset_VehiclesDueForPM();
            ReportFileName = "CrystalReport_VehiclesDueForPM.rpt";
            bDefaultReport = CustReport.bDefault_ReportVehicleDueForPM;

            // Each of the four margins is 25 * 10 = 250.
            RightMargin = 25 * 10;
            LeftMargin = 25 * 10;
            TopMargin = 25 * 10;
            BottomMargin = 25 * 10;
            ReportOrientation = TxReportOrientation.Portrait;

            _vehicleType = vehicleType;
            _vehicleTypeDesc = vehicleTypeDesc;

            _vehicleCode = vehicleCode;
            _vehicleCodeDesc = vehicleCodeDesc;

            _uom = uom;
            _uomDesc = uomDesc;

            _onlyOverdue = onlyOverdue;
            _container = container;

            _pmCode = pmcode;
            _pmDesc = pmDesc;

            _sort = sort;
        }

        /// <summary>
        /// Assembles one SQL batch as text, runs it, and sets report parameters. Every path that
        /// completes returns true. An exception from the query call is not caught here.
        /// </summary>
        public override bool CustomizeReport()
        {

            String strSQLFields = "";
            String strSQLTablesAndJoins = "";

            // vehicleRef is the word used in parameter labels ("Vehicle" or "Container").
            // vehicleField is the table prefix used to build the _TYPE column name.
            String vehicleRef = "";
            String vehicleField = "";

            // The raw container flag goes to the report before either branch runs.
            SetDiscreteParameterValue("container", _container);

            // In the vehicle branch, progressDays counts days since the last PM end date, or since
            // TR01_RDTE when there is none, with negatives clamped to 0. progressHours follows the
            // same rollover rule as distance but uses tr01_hourro and no unit conversion. Example:
            // hourro 10000, last PM 9800, current 50 gives (10000 - 9800) + 50 = 250. With no PM
            // record, the whole current hours reading counts.
            if (!_container)
            {
                // Progress values are clamped to 0 when negative, or when there is no current
                // reading. An odometer lower than the last PM reading is treated as a rollover.
                // Example: odomro 100000, last PM 99000, current 500 gives (100000 - 99000) + 500
                // = 1500. The result is converted from the vehicle's own unit (tr01_ouom) to @uom.
                // If there is no PM record, the full current reading, converted the same way,
                // counts as progress, and days are counted from TR01_RDTE.
                strSQLFields = @" tr01.tr01_numb, ro01.pm01_id, cast(tr01.tr01_numb as varchar) + '-' + tr01.tr01_desc as vehicle,
                        pm01_code + '-' + pm01_name as pm, pm01_desc, tr01_type, pm01_days as daysInterval, pm01_dist as distanceInterval,
                        pm01_hours as hoursInterval, 
                        case when ISNULL(datediff(d,isnull(ro01_edte,TR01_RDTE),getdate()),0) < 0 then 0 else ISNULL(datediff(d,isnull(ro01_edte,tr01_rdte),getdate()),0) end as progressDays,
                        
                        case when (CAST(dbo.fn_ConvertUOM(CASE WHEN isnull(MOSTRECENT.CURRODOM,0) < ISNULL(RO01_ODOM,0) THEN 
                                (ISNULL(tr01_odomro,0) - isnull(ro01_odom,0)) + mostrecent.currodom
                             ELSE isnull(MOSTRECENT.CURRODOM,0) - ISNULL(RO01_ODOM,0) END, tr01_ouom,@uom) as int) < 0) OR mostrecent.currodom is null
                        then 0 
                        else case when ro01_odom is null then CAST(dbo.fn_ConvertUOM(isnull(mostrecent.currodom,0),tr01_ouom,@uom) as int) else CAST(dbo.fn_ConvertUOM(CASE WHEN isnull(MOSTRECENT.CURRODOM,0) < ISNULL(RO01_ODOM,0) THEN 
                                                        (ISNULL(tr01_odomro,0) - isnull(ro01_odom,0)) + mostrecent.currodom
                                                    ELSE isnull(MOSTRECENT.CURRODOM,0) - ISNULL(RO01_ODOM,0) END,tr01_ouom,@uom) as int) end
                        end as progressDistance,
                        
                        case when (ISNULL(	CASE WHEN MOSTRECENT.CURRHOUR < ISNULL(RO01_HOUR,0) THEN 
				                                (ISNULL(tr01_hourro,0) - isnull(ro01_hour,0)) + Mostrecent.CURRHOUR
			                                ELSE 
				                                MOSTRECENT.CURRHOUR - ISNULL(RO01_HOUR,0) END ,0) < 0) or mostrecent.currhour is null
                        then 
                            0 
                        else 
                            case when ro01_hour is null then 
                                isnull(mostrecent.currhour,0) 
                            else ISNULL(CASE WHEN MOSTRECENT.CURRHOUR < ISNULL(RO01_HOUR,0) THEN 
			                                (ISNULL(tr01_hourro,0) - isnull(ro01_hour,0)) + Mostrecent.CURRHOUR
		                                ELSE 
			                                MOSTRECENT.CURRHOUR - ISNULL(RO01_HOUR,0) 
		                                END ,0) 
                            end
                        end as progressHours,
                        
                        ro01.ro01_odom as lastPMOdom,
                        ro01.ro01_edte as lastPMdate,
                        ro01.ro01_hour as lastPMHours,
                        mostrecent.currodom as currentOdom,
                        mostrecent.currhour as currentHours,
                        tr01_ouom as uom ";

                // The filters below all begin with AND, so they depend on the returned text ending
                // inside a WHERE clause.
                strSQLTablesAndJoins = VehicleDueForPMQuery.RetrieveVehicleDueForPMQuery(strSQLFields, _uom) + " ";

                // Labels and the _TYPE column name are built from these two values further down.
                vehicleRef = "Vehicle";
                vehicleField = "TR01";
            }
            else
            {
                // The unit number fills both tr01_numb and vehicle, and the type is aliased
                // tr01_type. This gives container rows the same column names as vehicle rows.
                // distanceInterval and progressDistance are the constant 0. Days fall back to
                // CI01_PDTE, and hour rollovers use ci01_HOURRO.
                strSQLFields = @" ci01.CI01_UNIT as tr01_numb, ro01.pm01_id, ci01.ci01_unit as vehicle,
                            pm01_code + '-' + pm01_name as pm, pm01_desc, ci01.ci01_type as tr01_type, pm01_days as daysInterval,
                            pm01_hours as hoursInterval, 
                            case when ISNULL(datediff(d,isnull(ro01_edte,CI01_PDTE),getdate()),0) < 0 then 0 else ISNULL(datediff(d,isnull(ro01_edte,ci01.CI01_PDTE),getdate()),0) end as progressDays,

                    case when (ISNULL(	CASE WHEN MOSTRECENT.CURRHOUR < ISNULL(RO01_HOUR,0) THEN 
                                            (ISNULL(ci01_HOURRO,0) - isnull(ro01_hour,0)) + Mostrecent.CURRHOUR
                                        ELSE 
                                            MOSTRECENT.CURRHOUR - ISNULL(RO01_HOUR,0) END ,0) < 0) or mostrecent.currhour is null
                    then 
                        0 
                    else 
                        case when ro01_hour is null then 
                            isnull(mostrecent.currhour,0) 
                        else ISNULL(CASE WHEN MOSTRECENT.CURRHOUR < ISNULL(RO01_HOUR,0) THEN 
		                                (ISNULL(ci01_HOURRO,0) - isnull(ro01_hour,0)) + Mostrecent.CURRHOUR
	                                ELSE 
		                                MOSTRECENT.CURRHOUR - ISNULL(RO01_HOUR,0) 
	                                END ,0) 
                        end
                    end as progressHours,
                            ro01.ro01_edte as lastPMdate,
                            ro01.ro01_hour as lastPMHours,
                            mostrecent.currhour as currentHours,
                            CI01_UOM as uom, 0 as distanceInterval, 0 as progressDistance ";

                // Same contract as the vehicle builder: the appended AND clauses must fit after
                // the returned text.
                strSQLTablesAndJoins = VehicleDueForPMQuery.RetrieveContainerDueForPMQuery(strSQLFields, _uom) + " ";

                vehicleRef = "Container";
                vehicleField = "CI01";
            }

            // Collects AND clauses in order: PM schedule, type, unit, overdue. It stays empty when
            // no filter applies.
            String vehicleSQLWhere = "";

            //pm filter
            if (_pmCode.Trim() == "" || _pmCode.Trim() == "0")
            {
                // Only the label is set here; no PM clause is added.
                SetDiscreteParameterValue("pmCode", "All PM Schedules");
            }
            else
            {
                SetDiscreteParameterValue("pmCode", "PM Schedule: " + _pmDesc);
                // The trimmed value is only used for the "all" test; the untrimmed code goes into
                // the clause. Quotes are doubled so the value stays inside the literal, e.g. O'K
                // becomes O''K.
                vehicleSQLWhere += " AND PM01.PM01_ID='" + _pmCode.Replace("'", "''") + "' ";
            }

            //vehicle type
            if (_vehicleType != "")
            {
                // Two spaces stands for "no type". ISNULL below maps a null type to two spaces, so
                // this choice matches untyped rows.
                if (_vehicleType == "  ")
                {
                    SetDiscreteParameterValue("vehicleType", "No " + vehicleRef + " Type");
                }
                else
                {
                    SetDiscreteParameterValue("vehicleType", vehicleRef + " Type: " + _vehicleTypeDesc);
                }

                // The column is vehicleField + "_TYPE", so TR01_TYPE for vehicles and CI01_TYPE
                // for containers.
                vehicleSQLWhere += " AND ISNULL(" + vehicleField + "_TYPE, '  ') = '" + _vehicleType.Replace("'", "''") + "'";
            }
            else
            {
                SetDiscreteParameterValue("vehicleType", "All " + vehicleRef + " Types");
            }

            //vehicle
            if (_vehicleCode != "-1")
            {
                // Same two-space convention as the type filter: "  " matches rows with a null unit
                // number.
                if (_vehicleCode == "  ")
                {
                    SetDiscreteParameterValue("vehicleCode", "No " + vehicleRef);
                }
                else
                {
                    SetDiscreteParameterValue("vehicleCode", vehicleRef + ": " + _vehicleCodeDesc);
                }
                
                // Vehicles filter on tr01.TR01_NUMB, containers on CI01.CI01_UNIT.
                if (!_container)
                {
                    vehicleSQLWhere += " AND ISNULL(tr01.TR01_NUMB, '  ') = '" + _vehicleCode.Replace("'", "''") + "'";
                }
                else
                {
                    vehicleSQLWhere += " AND ISNULL(CI01.CI01_UNIT, '  ') = '" + _vehicleCode.Replace("'", "''") + "'";
                }
            }
            else
            {
                SetDiscreteParameterValue("vehicleCode", "All " + vehicleRef + "s");
            }

            //overdue filter
            SetDiscreteParameterValue("onlyOverdue", _onlyOverdue);
            // Each test subtracts the matching PM01_T* value (0 when null) from the schedule
            // interval, then subtracts the same progress expression shown in the columns. A row is
            // kept when any one test fails.
            if (_onlyOverdue)
            {
                
                // For vehicles, distance and hours count as overdue only when strictly below 0,
                // and days when at or below 0. Example: pm01_days 90, pm01_tdays null,
                // progressDays 90 gives 0, so the row is kept. pm01_dist 5000 with
                // progressDistance 5000 also gives 0, but that test alone would not keep the row.
                if (!_container)
                {
                    vehicleSQLWhere += @" AND ( (pm01_dist - isnull(PM01_TDIST,0)) - case when (CAST(dbo.fn_ConvertUOM(CASE WHEN isnull(MOSTRECENT.CURRODOM,0) < ISNULL(RO01_ODOM,0) THEN 
                                        (ISNULL(tr01_odomro,0) - isnull(ro01_odom,0)) + mostrecent.currodom
                                     ELSE isnull(MOSTRECENT.CURRODOM,0) - ISNULL(RO01_ODOM,0) END, tr01_ouom,@uom) as int) < 0) OR mostrecent.currodom is null
                                    then 0 
                                    else case when ro01_odom is null then CAST(dbo.fn_ConvertUOM(isnull(mostrecent.currodom,0),tr01_ouom,@uom) as int) else CAST(dbo.fn_ConvertUOM(CASE WHEN isnull(MOSTRECENT.CURRODOM,0) < ISNULL(RO01_ODOM,0) THEN 
                                                                (ISNULL(tr01_odomro,0) - isnull(ro01_odom,0)) + mostrecent.currodom
                                                            ELSE isnull(MOSTRECENT.CURRODOM,0) - ISNULL(RO01_ODOM,0) END,tr01_ouom,@uom) as int) end
                                    end < 0.00
                                    OR (pm01_days - ISNULL(pm01_tdays,0)) - case when ISNULL(datediff(d,isnull(ro01_edte,TR01_RDTE),getdate()),0) < 0 then 0 else ISNULL(datediff(d,isnull(ro01_edte,tr01_rdte),getdate()),0) end <=0 
                                    OR (pm01_hours - ISNULL(pm01_thours,0)) - case when (ISNULL(	CASE WHEN MOSTRECENT.CURRHOUR < ISNULL(RO01_HOUR,0) THEN 
                                        (ISNULL(tr01_hourro,0) - isnull(ro01_hour,0)) + Mostrecent.CURRHOUR
                                    ELSE 
                                        MOSTRECENT.CURRHOUR - ISNULL(RO01_HOUR,0) END ,0) < 0) or mostrecent.currhour is null
                                    then 
                                    0 
                                    else 
                                    case when ro01_hour is null then 
                                        isnull(mostrecent.currhour,0) 
                                    else ISNULL(CASE WHEN MOSTRECENT.CURRHOUR < ISNULL(RO01_HOUR,0) THEN 
                                                    (ISNULL(tr01_hourro,0) - isnull(ro01_hour,0)) + Mostrecent.CURRHOUR
                                                ELSE 
                                                    MOSTRECENT.CURRHOUR - ISNULL(RO01_HOUR,0) 
                                                END ,0) 
                                    end
                                    end < 0.00 )";
                }
                else
                {
                    // For containers, days and hours are both tested with <= 0. The hours
                    // expression is the progressHours column's: on a rollover it computes
                    // (HOURRO - RO01_HOUR) + current, so the filter agrees with the hours shown.
                    vehicleSQLWhere += @"  AND ( (pm01_days - ISNULL(pm01_tdays,0)) - case when ISNULL(datediff(d,isnull(ro01_edte,CI01_PDTE),getdate()),0) < 0 then 0 else ISNULL(datediff(d,isnull(ro01_edte,CI01_PDTE),getdate()),0) end <=0 
                                    OR (pm01_hours - ISNULL(pm01_thours,0)) - case when (ISNULL(CASE WHEN MOSTRECENT.CURRHOUR < ISNULL(RO01_HOUR,0) THEN 
						                                (ISNULL(ci01_HOURRO,0) - isnull(ro01_hour,0)) + Mostrecent.CURRHOUR 
					                                 ELSE MOSTRECENT.CURRHOUR - ISNULL(RO01_HOUR,0) END ,0) < 0) or mostrecent.currhour is null
	                                then 0 
	                                else case when ro01_hour is null then isnull(mostrecent.currhour,0) else ISNULL(CASE WHEN MOSTRECENT.CURRHOUR < ISNULL(RO01_HOUR,0) THEN 
					                                (ISNULL(ci01_HOURRO,0) - isnull(ro01_hour,0)) + Mostrecent.CURRHOUR 
				                                ELSE MOSTRECENT.CURRHOUR - ISNULL(RO01_HOUR,0) END ,0) end
	                                end <= 0 )";
                }
            }

            // The filters are glued on with a leading space only when at least one was built.
            if (vehicleSQLWhere != "")
            {
                strSQLTablesAndJoins = strSQLTablesAndJoins + " " + vehicleSQLWhere;
            }

            if (!_container)
            {
                // Rows are ordered by vehicle number, then PM id. The temp table #TR01 is dropped
                // in the same batch, after the select. The container batch ends after its ORDER
                // BY.
                strSQLTablesAndJoins += " order by tr01.tr01_numb, pm01_id DROP TABLE #TR01";
            }
            else
            {
                strSQLTablesAndJoins += " order by ci01.ci01_unit, pm01_id";
            }
            
            // The rows land in a table named "vehiclePM" in a new DataSet rather than in the typed
            // dataset set up by the constructor.
            System.Data.DataSet myDataSet = new System.Data.DataSet();
            dbCompany.GetTableIntoDataSet(myDataSet, "vehiclePM", strSQLTablesAndJoins);

            // assign the report dataset, which is used for printing
            this.ReportDataSet = myDataSet;

            // The report's uom parameter is always set to an empty string. _uom and _uomDesc are
            // not passed to the report.
            SetDiscreteParameterValue("uom", "");
            SetDiscreteParameterValue("Company", MelveZo.User.strLoggedInCompanyName);
            // Shows the logged-in user id, today's short date and the current short time, joined
            // by spaces.
            SetDiscreteParameterValue("User Time", MelveZo.User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
            // The sort choice is passed through as given. The SQL ordering above does not depend
            // on it.
            SetDiscreteParameterValue("sort", _sort);

            return true;
        }

    }
}
