/*
 * Defines report parameter keys and the option values they take: a report-by dimension, summary
 * grouping, summary field ids, schedule frequency and export format. ReportBy and
 * GroupSummaryOptions start at 1, so a default zero matches none of their members.
 */
namespace TxObjects
{
    /// <summary>
    /// Members carry implicit values from 0 upward by position, so inserting or reordering members
    /// changes the number of every member after that point.
    /// </summary>
    public enum Params
    {
        ParameterName,
        StartDate,
        EndDate,
        WeightUom,
        VolumeUom,
        ServiceUom,
        DistanceUom,
        FuelUom,
        CountUom,
        CustomerRangeStart,
        CustomerRangeEnd,
        SelectCustomer,
        ReportBy,
        Routes,
        Drivers,
        Trucks,
        RouteTypes,
        GroupSummaryBy,
        ScheduleFrequency,
        ScheduleFrequencyInterval,
        ScheduleStartDate,
        ScheduleEndDate,
        ScheduleFormat,
        ScheduleEmailTo,
        ScheduleExportPath,
        RouteDayAllDays,
        RouteDayMonday,
        RouteDayTuesday,
        RouteDayWednesday,
        RouteDayThursday,
        RouteDayFriday,
        RouteDaySaturday,
        RouteDaySunday,
        AdditionalFields,
        ScheduleEmailSubject,
        ScheduleEmailBody,
        Shared,
        OffsetDays
    }

    public enum ReportBy
    {
        Route = 1,
        Drivers = 2,
        Trucks = 3,
        RouteType = 4
    }

    public enum GroupSummaryOptions
    {
        NoGrouping = 1,
        GroupByRouteTypeAndRoute = 2,
        GroupByRouteTypeAndDriver = 3,
        GroupByRouteTypeAndTruck = 4
    }

    /// <summary>
    /// Values run from 100 to 126 but are not in declared order. Total_Fuel_Cost is 126 though
    /// listed second, so the next free value for a new field is 127.
    /// </summary>
    public enum BaseFieldsSummary
    {
        Total_Fuel = 100,
        Total_Fuel_Cost = 126, 
        Total_Lift_Revenue = 101,
        Total_Non_Billable_Disposal_Weight = 102,
        Total_Non_Billable_Disposal_Weight_Amount = 103,
        Total_Non_Billable_Disposal_Volume = 104,
        Total_Non_Billable_Disposal_Volume_Amount = 105,
        Total_Non_Billable_Disposal_Count = 106,
        Total_Non_Billable_Disposal_Count_Amount = 107,
        Total_Billable_Disposal_Weight = 108,
        Total_Billable_Disposal_Volume = 109,
        Total_Billable_Disposal_Count = 110,
        Total_Billable_Disposal_Weight_Cost = 111,
        Total_Billable_Disposal_Volume_Cost = 112,
        Total_Billable_Disposal_Count_Cost = 113,
        Total_Billable_Weight = 114,
        Total_Billable_Volume = 115,
        Total_Billable_Count = 116,
        Total_Billable_Weight_Amount = 117,
        Total_Billable_Volume_Amount = 118,
        Total_Billable_Count_Amount = 119,
        Total_Miscellaneous_Amount = 120,
        Total_Distance = 121,
        Total_Driver_Cost = 122,
        Total_Helper_Cost = 123,
        Total_Vehicle_Cost = 124,
        Total_Downtime = 125
    }

    /// <summary>
    /// Backed by char codes, so each stored int is that character's code; for example,
    /// (char)ScheduleFrequency.Daily yields 'D'.
    /// </summary>
    public enum ScheduleFrequency
    {
        None = 'N',
        Daily = 'D',
        Weekly = 'W',
        Monthly = 'M'
    }

    /// <summary>
    /// Uses the same char-backed scheme as ScheduleFrequency, so (char)ExportFormat.XML is 'X'.
    /// </summary>
    public enum ExportFormat
    {
        Excel = 'E',
        XML = 'X'
    }

}
