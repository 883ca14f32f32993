/*
 * Groups an integer Odom value and a decimal engine-hours value with a rollover count for each,
 * copied by value as a struct.
 */
namespace TxObjects
{
    public struct Telemetry
    {
        public int Odom;
        public decimal EngineHours;
        public int OdomRollover;
        public int HoursRollover;
        
        public Telemetry(int odom, decimal eHours, int odomRollover, int hourRollover) 
        {
            Odom = odom;
            EngineHours = eHours;
            OdomRollover = odomRollover;
            HoursRollover = hourRollover;
        }

        /// <summary>
        /// Shorter form that sets both rollover counts to zero.
        /// </summary>
        public Telemetry(int odom, decimal eHours)
        {
            Odom = odom;
            EngineHours = eHours;
            OdomRollover = 0;
            HoursRollover = 0;
        }
    }


}
