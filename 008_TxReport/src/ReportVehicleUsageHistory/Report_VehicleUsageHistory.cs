using System;
using System.Data;
using TxReport.ReportBase;
using MelveZo;
namespace TxReport.ReportVehicleUsageHistory
{
    /// <summary>
    /// Report of one vehicle's usage history: usage entries, route runs and open repair orders
    /// between two dates, newest first.
    /// </summary>
    public class Report_VehicleUsageHistory : TxReport.ReportBase.TxReport
    {
        private int _vehicle;
        private DateTime _start;
        private DateTime _end;

        /// <summary>
        /// Only stores the vehicle and dates here; the query runs later in CustomizeReport.
        /// </summary>
        public Report_VehicleUsageHistory(int vehicle, DateTime startDate, DateTime endDate)
        {
            CrystalReport = new CrystalReport_VehicleUsageHistory();
            ReportDataSet = new DataSet_VehicleUsageHistory();
            ReportFileName = "CrystalReport_VehicleUsageHistory.rpt";
            bDefaultReport = CustReport.bDefault_ReportVehicleUsageHistory;

            _vehicle = vehicle;
            _start = startDate;
            _end = endDate;
        }

        public override bool CustomizeReport()
        {
            SetDiscreteParameterValue("vehicle", _vehicle.ToString());
            // Stamps who ran the report and when, in 12-hour form with AM/PM, e.g. "jdoe -
            // 03/07/2024 02:15 PM".
            SetDiscreteParameterValue("user", User.strUserId + " - " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt"));
            SetDiscreteParameterValue("company", User.strLoggedInCompanyCode + " - " + User.strLoggedInCompanyName);
            SetDiscreteParameterValue("daterange", _start.ToShortDateString() + " to " + _end.ToShortDateString());

            // Three sources are stacked with UNION ALL under the same column names. Only route
            // runs carry a start odometer and HAULIT = 1. Only repair orders with no ro01_vdate
            // are included. The date filter and sort apply to the combined rows; the dates go in
            // as yyyyMMdd, read the same under any language, and the filter takes the whole days
            // from the start date through the end date. Rows on the same date show the higher
            // odometer first, then the higher engine hours.
            string strSQL = @" DECLARE @dateStart datetime, @dateAfterEnd datetime
                            SET @dateStart = '" + _start.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + @"'
                            SET @dateAfterEnd = '" + _end.AddDays(1).ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + @"'
                            SELECT * 
                            FROM (
                            SELECT ME01_TRUK AS VEHICLE, ME01_DATE AS [DATE],  
                                ME01_ENDHOUR AS ENGINEHOURS, NULL AS STARTODOM, ME01_ENDODOM AS ENDODOM, CAST(ME01_FUEL AS VARCHAR(50)) + ' ' + ME01_FUOM AS FUEL, 
                                cast(0 as bit) as HAULIT, 'Maintain-IT usage entry' AS Note
                            FROM ME01 
                            LEFT OUTER JOIN CD04 FUEL ON FUEL.CD04_CODE = ME01_FUOM
                            WHERE ME01_TRUK = " + _vehicle.ToString() + @"
                            UNION ALL
                            SELECT RM05_TRUK AS VEHICLE, RM05_DATE AS [DATE], 
                                RM05_ENDHOUR AS ENGINEHOURS, RM05_ODM1 AS STARTODOM, RM05_ODM2 AS ENDODOM, CAST(RM05_FUEL AS VARCHAR(50)) + ' ' + RM05_FUOM AS FUEL, 
                                cast(1 as bit) as HAULIT,
                                'Route:'+cast(RM05_ROUT as varchar)+' ('+cast(RM05_SEQ1 as varchar) +'-'+cast(RM05_SEQ2 as varchar)+')' AS Note
                            FROM RM05
                            LEFT OUTER JOIN CD04 FUEL ON FUEL.CD04_CODE = RM05_FUOM
                            WHERE RM05_TRUK = " + _vehicle.ToString() + @"
                            UNION ALL
		                    SELECT RO01_TRUK AS VEHICLE,RO01_SDTE AS [DATE], RO01_HOUR AS ENGINEHOURS, NULL AS STARTODOM, RO01_ODOM AS ENDODOM,
			                    NULL AS FUEL, cast(0 as bit) as HAULIT,
                                'Repair Order:'+cast(RO01_Number as varchar)+case when isnull(PM01_NAME,'')='' then '' else '  PM:'+PM01_NAME end  AS Note
		                    FROM RO01
		                    LEFT OUTER JOIN PM01 ON PM01_ID=RO01_PM
		                    WHERE RO01_TRUK=" + _vehicle.ToString() + @" and ro01_vdate is null
                        ) A
                        WHERE [DATE] >= @dateStart AND [DATE] < @dateAfterEnd
                        ORDER BY [DATE] DESC, ENDODOM DESC, ENGINEHOURS DESC";

            DataSet tempDataSet = new DataSet();
            // The results land in a table named "HISTORY".
            dbCompany.GetTableIntoDataSet(tempDataSet, "HISTORY", strSQL);

            // Replaces the data set made in the constructor with the one just filled.
            this.ReportDataSet = tempDataSet;

            return true;
        }
    }
}
