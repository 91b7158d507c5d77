using System;
using System.Diagnostics;

namespace PelraRel.Physics.Timing
{
    /// <summary>
    /// A timeout for polling loops: SetDelay starts a delay, DelayDone tells whether it has
    /// passed. A timer made without a delay is done at once.
    /// </summary>
    public class DelayTimer
    {
        private long m_EndTicks;

        public DelayTimer() : this(0.0)
        {
        }

        /// <summary>
        /// Starts a delay of the given seconds.
        /// </summary>
        public DelayTimer(double seconds)
        {
            SetDelay(seconds);
        }

        /// <summary>
        /// Starts a delay of the given seconds from now.
        /// </summary>
        public void SetDelay(double seconds)
        {
            m_EndTicks = Stopwatch.GetTimestamp() + (long)(seconds * Stopwatch.Frequency);
        }

        /// <summary>
        /// True once the delay has passed.
        /// </summary>
        public bool DelayDone()
        {
            return Stopwatch.GetTimestamp() >= m_EndTicks;
        }
    }
}
