using System;
using System.Linq;

namespace MelveZo
{
    public class ScaleInfo 
    {
        /// <summary>
        /// Current reading; the constructor starts it at zero, so zero also means nothing has been
        /// read yet.
        /// </summary>
        public decimal ScaleWeight;       // scale current weight
        public decimal ScaleLastWeight;     // scale last weight(during 3 attempts, record latest one) 
        /// <summary>
        /// Unsigned, so it never goes negative; the constructor starts it at zero.
        /// </summary>
        public uint ScaleCounter;    // counter during 3 attempt, reset to 0 when once successed
        public string ScaleException;  // catch exception from sending commands
        public decimal ScaleThreshold;        // Unit weight, an indication to rounding read value for last missed port/scale fram
        public Boolean ScaleRead;       // this identify whether the scale need action or not
        public Boolean ScaleFreshRead;     // using this identify whether need to read new data from port, added 08/03/07 
        public Boolean Activated;
        public string ScaleName;
        public int ScaleDeviceId;

        public ScaleInfo()
        {
            this.ScaleWeight = 0;
            this.ScaleLastWeight = 0;
            this.ScaleCounter = 0;
            this.ScaleException = null;
            // Starts at 999999.99, a ceiling that no normal unit weight will reach until a real
            // threshold is assigned.
            this.ScaleThreshold = 999999.99m;
            // Both read flags start true, so a new scale asks for a reading and a fresh port read
            // right away.
            this.ScaleRead = true;
            this.ScaleFreshRead = true;
            // A scale starts inactive and must be switched on by the caller.
            this.Activated = false;
            this.ScaleName = "";
            this.ScaleDeviceId = 0;
        }
    }
}
