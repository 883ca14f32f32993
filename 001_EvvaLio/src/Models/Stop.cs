/*
 * Describes one stop as settable properties, mostly strings, with a constructor that fills the
 * name, address and quantity fields. The constructor marks the stop active and replaces a blank
 * quantity with "1". Every other property starts at its type's default, which is null for strings
 * and nullable types, and the caller must set it afterwards. Quantities, coordinates and costs are
 * kept as text, so any parsing and any unit handling happen outside this class.
 */
using System;

namespace EvvaLio.Models
{
    class Stop
    {
        /// <summary>
        /// City is not a parameter, so it stays null until a caller sets it separately.
        /// </summary>
        public Stop(string name,
            string street,
            string stateId,
            string zipcode,
            string quantity)
        {
            // Every newly built stop starts active, and nothing in this class clears the flag.
            Active = true;
            Name = name;
            Street = street;
            ZipCode = zipcode;
            StateID = stateId;
            Quantity = quantity;
            // The check runs on the property just assigned, so null, "" or "  " becomes "1". Any
            // other text, numeric or not, is kept exactly as given.
            if (string.IsNullOrWhiteSpace(Quantity))
            {
                Quantity = "1";
            }
        }

        public bool Active { get; set; }

        public string City { get; set; }

        public string Comment { get; set; }

        public DateTime? CreatedAt { get; set; }

        public string Latitude { get; set; }

        public string Longitude { get; set; }

        public string Name { get; set; }

        public string SourceType { get; set; }

        public string SplitDeiveryFactor { get; set; }

        public string StateID { get; set; }

        public string Street { get; set; }

        public string ZipCode { get; set; }

        public int? TypeStops { get; set; }

        public string CustomerRevenue { get; set; }

        public string CharacteristicsStops { get; set; }

        public bool? AllCharacteristicsStops { get; set; }

        public string ExcludeResourcesStops { get; set; }

        public string ServiceSide { get; set; }

        public TimeSpan? FixedVisitDuration { get; set; }

        public string UnloadingDurationPerUnit { get; set; }

        public string PunctualityStops { get; set; }

        public bool? WholeVisitInTimeWindowStops { get; set; }

        public string DelayPenaltyPerHourStops { get; set; }

        public string FrequencyStops { get; set; }

        public string PossibleVisitDays1 { get; set; }

        /// <summary>
        /// Window bounds are nullable, so an unset bound is null rather than TimeSpan.Zero.
        /// </summary>
        public TimeSpan? TimeWdw1Start { get; set; }

        public TimeSpan? TimeWdw1End { get; set; }

        public string PossibleVisitDays2Stops { get; set; }

        public TimeSpan? TimeWdw2StartStops { get; set; }

        public TimeSpan? TimeWdw2EndStops { get; set; }

        public string PossibleVisitDays3Stops { get; set; }

        public TimeSpan? TimeWdw3StartStops { get; set; }

        public TimeSpan? TimeWdw3EndStops { get; set; }

        public string MinPartialDurationStops { get; set; }

        public string MinDurationStops { get; set; }

        /// <summary>
        /// Quantity is the only quantity field the constructor sets or defaults. Quantity2 through
        /// Quantity8Stops stay null unless assigned.
        /// </summary>
        public string Quantity { get; set; }

        public string Quantity2 { get; set; }

        public string Quantity3Stops { get; set; }

        public string Quantity4Stops { get; set; }

        public string Quantity5Stops { get; set; }

        public string Quantity6Stops { get; set; }

        public string Quantity7Stops { get; set; }

        public string Quantity8Stops { get; set; }

        public string CourierCostStops { get; set; }

        public string AssignResources { get; set; }

        public string UserData1 { get; set; }

        public string UserData2 { get; set; }

        public string UserData3 { get; set; }

        public string UserData4 { get; set; }

        public string UserData5 { get; set; }

        public string UserData6 { get; set; }
    }
}
