using System;
using System.Diagnostics;

namespace PelraRel.Physics.Timing
{
    /// <summary>
    /// The free-running timebase: a counter that only counts up, and its rate in counts per
    /// second. Settling times are kept as absolute counts of this timebase.
    /// </summary>
    public static class TimeBase
    {
        /// <summary>
        /// Counts per second of the timebase.
        /// </summary>
        public static long TimeBaseFreq
        {
            get { return Stopwatch.Frequency; }
        }

        /// <summary>
        /// The current count of the timebase.
        /// </summary>
        public static long TimeBaseCount
        {
            get { return Stopwatch.GetTimestamp(); }
        }
    }
}
