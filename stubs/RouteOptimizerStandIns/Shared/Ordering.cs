// Stand-in code shared by the two route optimization stand-ins (EvvaLioStandIn, CalbeVioStandIn):
// great-circle distances and the nearest-neighbour ordering of a route's stops from its depot.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace RouteOptimizerStandIns
{
    /// <summary>
    /// Distances here are great-circle ones on a sphere of radius 6371 km. Greedy nearest-neighbour
    /// ordering need not give the shortest route over all stops.
    /// </summary>
    public static class Ordering
    {
        public static double DistanceKm(double lat1, double lon1, double lat2, double lon2)
        {
            double rad = Math.PI / 180;
            double dLat = (lat2 - lat1) * rad, dLon = (lon2 - lon1) * rad;
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(lat1 * rad) * Math.Cos(lat2 * rad) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return 6371 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        /// <summary>
        /// Visits from the depot always the nearest stop not yet visited; ties keep input order.
        /// </summary>
        public static List<T> NearestNeighbour<T>(double lat, double lon, IEnumerable<T> stops, Func<T, (double Lat, double Lon)> position)
        {
            var left = new List<T>(stops);
            var ordered = new List<T>();
            while (left.Count > 0)
            {
                int best = 0;
                double bestKm = double.MaxValue;
                for (int i = 0; i < left.Count; i++)
                {
                    var p = position(left[i]);
                    double km = DistanceKm(lat, lon, p.Lat, p.Lon);
                    if (km < bestKm)
                    {
                        best = i;
                        bestKm = km;
                    }
                }
                var next = position(left[best]);
                lat = next.Lat;
                lon = next.Lon;
                ordered.Add(left[best]);
                left.RemoveAt(best);
            }
            return ordered;
        }

        public static bool TryParseLatLon(string lat, string lon, out double latitude, out double longitude)
        {
            longitude = 0;
            return double.TryParse(lat, NumberStyles.Float, CultureInfo.InvariantCulture, out latitude)
                && double.TryParse(lon, NumberStyles.Float, CultureInfo.InvariantCulture, out longitude);
        }

        public static int ReadPort(string[] args)
        {
            int i = Array.IndexOf(args, "--port");
            if (i < 0 || i + 1 >= args.Length || !int.TryParse(args[i + 1], out int port))
            {
                throw new ArgumentException("usage: --port N");
            }
            return port;
        }
    }
}
