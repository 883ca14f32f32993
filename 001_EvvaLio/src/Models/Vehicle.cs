/*
 * Describes one vehicle as settable properties, mostly strings, with a constructor that takes its
 * name, a time span and a capacity. The constructor marks the vehicle active and replaces a blank
 * capacity with "9999". All other properties start as null and are filled in later by the caller.
 * Costs, durations and capacities are mostly held as text, so their parsing and units are left to
 * whoever reads them. A few start and overtime values use nullable TimeSpan instead.
 */
using System;

namespace EvvaLio.Models
{
    class Vehicle
    {
        /// <summary>
        /// timeToComplete is a non-nullable TimeSpan, so every vehicle built here gets a
        /// TimeToComplete value, even if only TimeSpan.Zero.
        /// </summary>
        public Vehicle(string name, TimeSpan timeToComplete, string vehicleCapacity)
        {
            // New vehicles start active, and nothing in this class clears the flag.
            Active = true;
            Name = name;
            TimeToComplete = timeToComplete;
            VehicleCapacity = vehicleCapacity;
            // The check reads the parameter, not the property. Null, "" or "  " becomes "9999",
            // while other text, numeric or not, is stored unchanged.
            if (string.IsNullOrWhiteSpace(vehicleCapacity))
            {
                VehicleCapacity = "9999";
            }
        }

        public bool Active { get; set; }

        public string Comment { get; set; }

        public DateTime? CreatedAt { get; set; }

        public string Name { get; set; }

        public string TotalDriveDistance { get; set; }

        public string TotalDriveTime { get; set; }

        public string Facilities { get; set; }

        public string Starts { get; set; }

        public string Ends { get; set; }

        public string TomTomUID { get; set; }

        public string CharacteristicsResource { get; set; }

        /// <summary>
        /// These bool? flags start as null, not false, so an unset option stays distinguishable
        /// from an explicit false.
        /// </summary>
        public bool? OpenStart { get; set; }

        public bool? OpenStop { get; set; }

        public bool? LoadBeforeDeparture { get; set; }

        public bool? LoadOnReturnResource { get; set; }

        public string FixedLoadingDuration { get; set; }

        public string LoadingDurationPerUnit { get; set; }

        /// <summary>
        /// The property is nullable but always assigned by the constructor from a non-nullable
        /// argument, so only later code can make it null.
        /// </summary>
        public TimeSpan? TimeToComplete { get; set; }

        public TimeSpan? StartTime { get; set; }

        public string WorkingDaysResource { get; set; }

        public bool? OptimumStartTimeResource { get; set; }

        public string BriefingDurationResource { get; set; }

        public string DebriefingDurationResource { get; set; }

        public string LunchTimeResource { get; set; }

        public string LunchDurationResource { get; set; }

        public TimeSpan? OverTimeHours { get; set; }

        public string OverTimeCost { get; set; }

        /// <summary>
        /// Only this first capacity gets a default. Capacity2Resource through Capacity8Resource
        /// stay null unless assigned.
        /// </summary>
        public string VehicleCapacity { get; set; }

        public string Capacity2Resource { get; set; }

        public string Capacity3Resource { get; set; }

        public string Capacity4Resource { get; set; }

        public string Capacity5Resource { get; set; }

        public string Capacity6Resource { get; set; }

        public string Capacity7Resource { get; set; }

        public string Capacity8Resource { get; set; }

        public string SpeedAdjustmentResource { get; set; }

        public bool? PreferMajorRoads { get; set; }

        public string HourlyCostResource { get; set; }

        public string FixedCostPerVisitResource { get; set; }

        public string FixedCostOfUserRsource { get; set; }

        public string NonUsePenalty { get; set; }

        public bool? PayWholeDay { get; set; }

        public string DistanceCostResource { get; set; }

        public string DistanceCost2Resource { get; set; }

        public string DistanceCostThreshold2Resource { get; set; }

        public string DistanceCost3Resource { get; set; }

        public string DistanceCostThreshold3Resource { get; set; }

        public string OvernightDrivingThresholdResource { get; set; }

        public string MaxNightsOutPerJourneyResource { get; set; }

        public string OvernightCostResource { get; set; }

        public string LegalMaxDrivingResource { get; set; }

        public string LegalMinRestDurationResource { get; set; }

        public string LegalMaxDailyDrivingResource { get; set; }

        public string LegalNightRestDurationResource { get; set; }

        public string UserData1 { get; set; }

        public string UserData2 { get; set; }

        public string UserData3 { get; set; }

        public string UserData4 { get; set; }

        public string UserData5 { get; set; }

        public string UserData6 { get; set; }
    }
}
