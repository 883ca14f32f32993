/*
 * Holds one stop entry of a route as settable properties with no behavior. The nullable TimeSpan
 * fields stay null when unset rather than reading as zero.
 */
using System;

namespace EvvaLio.Models
{
    class Route
    {
        public DateTime? CreatedAt { get; set; }

        public string Customername { get; set; }

        public int DayID { get; set; }

        public int QuantityDelivered { get; set; }

        public int RouteNumber { get; set; }

        public string StopID { get; set; }

        public string StopType { get; set; }

        public TimeSpan? TsStopDriveDistance { get; set; }

        public TimeSpan? TsStopDriveTime { get; set; }

        public TimeSpan? TsStopDuration { get; set; }

        public TimeSpan? TsStopElapsedDistance { get; set; }

        /// <summary>
        /// The position is a non-nullable int, so an unset position reads as 0, unlike the nullable
        /// TimeSpan fields around it.
        /// </summary>
        public int TsStopPosition { get; set; }

        public TimeSpan? TsStopStartTime { get; set; }

        public TimeSpan? TsStopStatus { get; set; }

        public TimeSpan? TsStopType { get; set; }

        public TimeSpan? TsStopX { get; set; }

        public TimeSpan? TsStopY { get; set; }

        public string VehicleID { get; set; }
    }
}
