using System;
using System.Diagnostics;

namespace PelraRel.Physics.Timing
{
    /// <summary>
    /// Measures run time: Start marks the start, Stop returns the seconds since then.
    /// Stop does not reset the start, so it can be read again while polling.
    /// </summary>
    public class CodeTimer
    {
        private long m_StartTicks = Stopwatch.GetTimestamp();

        public void Start()
        {
            m_StartTicks = Stopwatch.GetTimestamp();
        }

        /// <summary>
        /// Seconds since the last Start (or since the timer was made).
        /// </summary>
        public double Stop()
        {
            return (double)(Stopwatch.GetTimestamp() - m_StartTicks) / Stopwatch.Frequency;
        }
    }
}
