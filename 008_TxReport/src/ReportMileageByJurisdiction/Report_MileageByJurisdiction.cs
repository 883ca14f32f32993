/*
 * Builds a mileage-by-jurisdiction Crystal report. The constructor stores the date range and the
 * requested distance and fuel units, then looks up lm06 conversion factors from the company's
 * standard units to those units. CustomizeReport builds one T-SQL batch and fills ReportDataSet
 * from it. The batch converts RM05 trip fuel, RM05 odometer distance and RM16 jurisdiction
 * distances into the requested units, and splits each trip's fuel across its jurisdictions by
 * distance. It then passes the dates, units, company name and user id as report parameters.
 */
using System;
using System.Data;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using TxReport.ReportBase;
using TxObjects;
using MelveZo;
using System.Windows.Forms;

namespace TxReport.ReportMileageByJurisdiction
{
	public class Report_MileageByJurisdiction : TxReport.ReportBase.TxReport
	{
		private DateTime _dtEnd;
		private DateTime _dtStart;
		private readonly string _DistanceUOM = "";
		private readonly string _FuelUOM = "";
		/// <summary>
		/// Each factor stays 1 when the units already match or when lm06 has no row converting the
		/// standard unit to the requested one.
		/// </summary>
		private decimal _factDist = 1;
		private decimal _factFuel = 1;
		private string _sysDistanceUOM = "";
		private string _sysFuelUOM = "";

		public Report_MileageByJurisdiction(DateTime start, DateTime end, string dUOM, string fUOM)
		{
			TopMargin = 500;
			CrystalReport = new CrystalReport_MileageByJurisdiction();
			ReportDataSet = new Dataset_MileageByJurisdiction();
			ReportFileName = "CrystalReport_MileageByJurisdiction.rpt";
			this.bDefaultReport = CustReport.bDefault_ReportMileageByJurisdiction;
			_dtStart = start;
			_dtEnd = end;
			// The readonly field can only be set here. Concatenating onto "" turns a null argument
			// into an empty string rather than null.
			_DistanceUOM += dUOM;
			_FuelUOM += fUOM;

			TxObjects.TxCompany objCompany = new TxCompany(true);
			_sysDistanceUOM = objCompany.StandardDistanceUnit;
			_sysFuelUOM = objCompany.StandardFuelUnit;
			// Equals is ordinal and case-sensitive, so units that differ only in case still
			// trigger a lookup. Single quotes are doubled so the unit text stays inside its SQL
			// literal.
			if (!_sysDistanceUOM.Equals(_DistanceUOM))
			{
				DataView callRes = dbCompany.GetDataView("SELECT LM06_FACT FROM lm06 WHERE LM06_UOM1 = '" + _sysDistanceUOM.Replace("'", "''") + "' AND LM06_UOM2 = '" + _DistanceUOM.Replace("'", "''") + "'", "lm06");

				if (callRes.Count > 0)
				{
					// Only the first matching row is used. The unboxing cast needs the column
					// value to arrive as a decimal.
					_factDist = (decimal)callRes[0]["LM06_FACT"];
				}
			}
			if (!_sysFuelUOM.Equals(_FuelUOM))
			{
				DataView callRes = dbCompany.GetDataView("SELECT LM06_FACT FROM lm06 WHERE LM06_UOM1 = '" + _sysFuelUOM.Replace("'", "''") + "' AND LM06_UOM2 = '" + _FuelUOM.Replace("'", "''") + "'", "lm06");

				if (callRes.Count > 0)
				{
					_factFuel = (decimal)callRes[0]["LM06_FACT"];
				}
			}
		}

		public override bool CustomizeReport()
		{
			// Formatting with yyyyMMdd and the invariant culture gives an eight-digit literal that
			// SQL Server parses the same way whatever the client locale is. The time of day is
			// dropped.
			string sSql = "DECLARE @dateStart SMALLDATETIME SET @dateStart = '" + _dtStart.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' ";
			sSql += "DECLARE @dateEnd SMALLDATETIME SET @dateEnd = '" + _dtEnd.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' ";
			string sWhere = "";
			// Both bounds are inclusive and are applied in the outer WHERE to RM05_DATE.
			sWhere += "RM05_DATE >= @dateStart and RM05_DATE <= @dateEnd";

			// Units are held as nvarchar(2), so only their first two characters take part in the
			// lm06 joins. Missing factors count as 1 and missing fuel as 0. Subquery c sums the
			// converted fuel and odometer distance per date, route and truck. The inner join keeps
			// only trips with at least one RM16 row of positive distance. jd sums those
			// jurisdiction distances into RM05_DIST. Fuel per jurisdiction is trip fuel divided by
			// RM05_DIST, times that jurisdiction's distance. For example, 100 fuel over
			// jurisdictions of 300 and 200 gives 60 and 40, and a mileage of 300/60 = 5. The CASE
			// returns 0 instead of dividing by zero fuel.
			sSql = sSql + @"Declare @FUELUOM nvarchar(2)
                Declare @DISTUOM nvarchar(2)
                SET @FUELUOM = '" + _FuelUOM.Replace("'", "''") + @"'
                SET @DISTUOM = '" + _DistanceUOM.Replace("'", "''") + @"'

                select 
	                RM05_DATE,
	                RM05_ROUT,
	                RM05_TRUK,
	                RM05_FUEL,
					(RM05_FUEL/RM05_DIST)*RM16_DIST as RM16_FUEL,
	                RM05_DIST,
	                RM16_DIST,
					CASE WHEN ((RM05_FUEL/RM05_DIST)*RM16_DIST) > 0 THEN
						RM16_DIST / ((RM05_FUEL/RM05_DIST)*RM16_DIST) 
					ELSE
						0
					END as RM16_MILEAGE,
	                RM16_MJUR,
                    CD10_DESC as RM16_DESC
                from
                (
	                select
		                RM05_DATE,
		                RM05_ROUT,
		                RM05_TRUK,
		                SUM(RM05_FUEL) as RM05_FUEL,
		                SUM(RM05_DISTANCE) as RM05_DISTANCE,
		                SUM
		                (
			                CASE WHEN RM05_DISTANCE > 0 AND RM05_FUEL > 0 then
				                RM05_DISTANCE
			                else
				                0
			                end
		                ) as DISTANCEWITHFUEL
	                from
	                (
		                select 
			                RM05_DATE,
			                RM05_ROUT,
			                RM05_TRUK,
			                (RM05_FUEL*ISNULL(FUEL_FACT,1)) as RM05_FUEL,
			                ((RM05_ODM2*ISNULL(DIST_FACT,1))-(RM05_ODM1*ISNULL(DIST_FACT,1))) as RM05_DISTANCE
		                from
		                (
				                Select 
					                RM05_DATE,
					                RM05_ROUT,
					                RM05_TRUK,
					                RM05_ODM2,
					                RM05_ODM1,
					                ISNULL(dc.LM06_FACT,1) as DIST_FACT,
					                ISNULL(RM05_FUEL,0) as RM05_FUEL,
					                ISNULL(fc.LM06_FACT,1) as FUEL_FACT,
					                RM05_SEQ1,
					                RM05_SEQ2
			                from 
				                RM05
			                left join lm06 as dc on dc.lm06_UOM1 = RM05_OUOM and dc.LM06_UOM2 = @DISTUOM
			                left join lm06 as fc on fc.lm06_UOM1 = RM05_FUOM and fc.LM06_UOM2 = @FUELUOM
		                ) a
	                )b
	                group by 
		                RM05_DATE,
		                RM05_ROUT,
		                RM05_TRUK
                )c
                INNER JOIN 
                (
	                select
		                RM16_DATE,
		                RM16_TRUK,
		                RM16_ROUT,
		                RM16_MJUR,
		                RM16_DIST * ISNULL(LM06_FACT,1) as RM16_DIST
	                from
	                (
		                select 
			                * 
		                from 
			                rm16 
		                left join lm06 as dc on dc.lm06_UOM1 = RM16_DUOM and dc.LM06_UOM2 = @DISTUOM
						where rm16_dist > 0
	                )d
                )rm16
                ON 
	                c.RM05_DATE = rm16.RM16_DATE AND 
	                c.RM05_ROUT = rm16.RM16_ROUT AND 
	                c.RM05_TRUK = rm16.RM16_TRUK
                LEFT JOIN 
                (
	                select 
		                RM16_DATE,
		                RM16_TRUK,
		                RM16_ROUT,
		                SUM(RM16_DIST) as RM05_DIST 
	                from 
	                (
		                select
			                RM16_DATE,
			                RM16_TRUK,
			                RM16_ROUT,
			                RM16_DIST * ISNULL(LM06_FACT,1) as RM16_DIST
		                from
		                (
			                select 
				                * 
			                from 
				                rm16 
			                left join lm06 as dc on dc.lm06_UOM1 = RM16_DUOM and dc.LM06_UOM2 = @DISTUOM
							where rm16_dist > 0
		                )e
	                )f
	                group by 
		                RM16_DATE,
		                RM16_TRUK,
		                RM16_ROUT
                )jd
                ON 
	                c.RM05_DATE = jd.RM16_DATE AND 
	                c.RM05_ROUT = jd.RM16_ROUT AND 
	                c.RM05_TRUK = jd.RM16_TRUK 
                LEFT JOIN CD10 on CD10_CODE = RM16_MJUR 
				WHERE " + sWhere;


			// This replaces the dataset instance created in the constructor with the query result,
			// in a table named rm05.
			ReportDataSet = dbCompany.GetDataSet(sSql, "rm05");

			// The company is loaded again here only to supply its name to the report.
			TxObjects.TxCompany objCompany = new TxCompany(true);
			SetDiscreteParameterValue("StartDate", _dtStart);
			SetDiscreteParameterValue("EndDate", _dtEnd);
			// The System parameters receive the units requested for the report, not the company's
			// standard units.
			SetDiscreteParameterValue("SystemFuel", _FuelUOM);
			SetDiscreteParameterValue("SystemDistance", _DistanceUOM);
			SetDiscreteParameterValue("CompanyName", objCompany.Name);
			SetDiscreteParameterValue("CurrUser", User.strUserId);
			return true;
		}
	}
}
