/*
 * Plain data holder for a base location. It keeps address parts, coordinates, four depot open-day
 * strings with matching time windows, and six free user-data strings. Apart from Active, every
 * property starts null until the constructor or a caller sets it.
 */
using System;

namespace EvvaLio.Models
{

    internal class Base
    {
        /// <summary>
        /// Sets only the name and the street, state and zip parts of the address. City, HouseNumber
        /// and coordinates stay null until assigned.
        /// </summary>
        public Base(string name, string street, string stateId, string zipCode) {
            // Forces Active to true, since a bare bool property would otherwise start false.
            Active = true;
            Name = name;
            StateID = stateId;
            ZipCode = zipCode;
            Street = street;
        }

        public bool Active { get; set; }

        public string City { get; set; }

        public string Comment { get; set; }

        public DateTime? CreatedAt { get; set; }

        public string DepotDaysopen1 { get; set; }

        public string DepotDaysopen2 { get; set; }

        public string DepotDaysopen3 { get; set; }

        public string DepotDaysopen4 { get; set; }

        /// <summary>
        /// Window N pairs DepotTimeWdwNStart with DepotTimeWdwNEnd; both are nullable, so an unused
        /// window stays null.
        /// </summary>
        public TimeSpan? DepotTimeWdw1End { get; set; }

        public TimeSpan? DepotTimeWdw1Start { get; set; }

        public TimeSpan? DepotTimeWdw2End { get; set; }

        public TimeSpan? DepotTimeWdw2Start { get; set; }

        public TimeSpan? DepotTimeWdw3End { get; set; }

        public TimeSpan? DepotTimeWdw3Start { get; set; }

        public TimeSpan? DepotTimeWdw4End { get; set; }

        public TimeSpan? DepotTimeWdw4Start { get; set; }

        public string HouseNumber { get; set; }

        /// <summary>
        /// Nullable, so an unset value stays distinct from false.
        /// </summary>
        public bool? IsFacility { get; set; }

        /// <summary>
        /// Coordinates are kept as strings, so no numeric parsing happens here.
        /// </summary>
        public string Latitude { get; set; }

        public string Longitude { get; set; }

        public string Name { get; set; }

        public string SourceType { get; set; }

        public string StateID { get; set; }

        public string Street { get; set; }

        public string UserData1 { get; set; }

        public string UserData2 { get; set; }

        public string UserData3 { get; set; }

        public string UserData4 { get; set; }

        public string UserData5 { get; set; }

        public string UserData6 { get; set; }

        public string ZipCode { get; set; }

    }

}
