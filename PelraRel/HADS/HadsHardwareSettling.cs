namespace HADS
{
    using System;
    using System.Diagnostics;
    using System.Threading;
    using PelraRel.Physics.Logging;
    using PelraRel.Physics.Timing;

    /// <summary>HadsHardwareSettling class.
    /// This class provides an interface to stabilize interconnected front end controls.
    /// </summary>
    public class HadsHardwareSettling
    {
        /// <summary>
        /// This is the single instance, created by the static constructor before first use.
        /// </summary>
        private static HadsHardwareSettling m_Instance;
        private bool m_SettlePending;
        private UInt32 m_MaxSettleTimeCounts;                       // The maximum settle time
        private UInt32 m_VbwSettlingTimeCounts;                     // Settle time to factor in when showing complete IF signal path.
        private Double m_VbwSettlingTimeSec;                        // Settle time to factor in when showing complete IF signal path.
        private UInt32 m_RbwSettlingTimeCounts;                     // Settle time to factor in when supplying/completing a RBW Switch.
        private Double m_RbwSettlingTimeSec;                        // Settle time to factor in when supplying/completing a RBW Switch.
        /// <summary>
        /// This is the absolute timebase count at which settling ends. It is rebuilt from
        /// m_NonRbwExpirationTimeCounts on every recalculation, with RBW time added when RBW is
        /// active.
        /// </summary>
        private UInt64 m_SettlingExpirationTimeCounts;              // if not in Rbw mode, this is a place holder, if in RBW mode may be adjusted
        /// <summary>
        /// This is the latest expiration queued by hardware changes. It never includes RBW time, so
        /// RBW is not added twice across recalculations.
        /// </summary>
        private UInt64 m_NonRbwExpirationTimeCounts;                // we register it here and restore it whenever we are not RBW.

        /// <summary>
        /// Class constructor
        /// </summary>
        static HadsHardwareSettling()
        {
            m_Instance = new HadsHardwareSettling();
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        private HadsHardwareSettling()
        {
            m_MaxSettleTimeCounts = 0;
            m_VbwSettlingTimeCounts = 0;
            m_RbwSettlingTimeCounts = 0;
            m_SettlingExpirationTimeCounts = 0;
            m_NonRbwExpirationTimeCounts = 0;

            // This caps any single wait at 60 seconds' worth of timebase counts.
            m_MaxSettleTimeCounts = (UInt32)(60L * TimeBase.TimeBaseFreq);
        }

        /// <summary>
        /// Gets the single instance.
        /// </summary>
        public static HadsHardwareSettling Instance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// Sets/Gets the RBW settling time in seconds
        /// </summary>
        public Double RBWSettlingTimeSec
        {
            get
            {
                return m_RbwSettlingTimeSec;
            }
            set
            {
                long tbFreq = TimeBase.TimeBaseFreq;
                m_RbwSettlingTimeSec = value;
                // The cast to counts truncates. Recalculating here folds the new RBW time into a
                // pending expiration at once.
                m_RbwSettlingTimeCounts = (UInt32)(value * tbFreq);
                RecalculateSettlingExpirationTimeCounts(true);
            }
        }

        /// <summary>
        /// Sets/Gets the VBW settling time in seconds
        /// </summary>
        public Double VBWSettlingTimeSec
        {
            get
            {
                return m_VbwSettlingTimeSec;
            }
            set
            {
                long tbFreq = TimeBase.TimeBaseFreq;
                m_VbwSettlingTimeSec = value;
                m_VbwSettlingTimeCounts = (UInt32)(value * tbFreq);
            }
        }

        /// <summary>
        /// Set the most recent settle time expiration, expire imminently
        /// </summary>
        /// <param name="settlingTime">Settling time in milliseconds</param>
        public void QueueSettlingTimemSec(UInt32 settlingTime)
        {
            // The multiplication is unsigned 32-bit, so inputs above 4294967 ms wrap.
            QueueSettlingTimeuSec(settlingTime * 1000);
        }

        /// <summary>
        /// Set the most recent settle time expiration, expire imminently
        /// </summary>
        /// <param name="settlingTime">Settling time in microseconds</param>
        public void QueueSettlingTimeuSec(UInt32 settlingTime)
        {
            // This locks the same monitor as RecalculateSettlingExpirationTimeCounts, so queued
            // times and the expiration are not updated concurrently.
            Monitor.Enter(this);

            // A queued time only ever extends the expiration. A shorter request made after a
            // longer one does not cut the wait.
            UInt64 expirationTime = CalculateAbsoluteCountsFromuS(settlingTime);
            if (expirationTime > m_NonRbwExpirationTimeCounts)
                m_NonRbwExpirationTimeCounts = expirationTime;

            m_SettlePending = true;
            Monitor.Exit(this);
        }

        /// <summary>
        /// Wait for the FrontEnd to settle before starting a new Sweep
        /// </summary>
        /// <param name="isVbwActive">Parameter enable IF VBW path</param>
        public void WaitForSettling(Boolean isVbwActive)
        {
            WaitForSettling(isVbwActive, true);
        }

        /// <summary>
        /// Wait for the FrontEnd to settle before starting a new Sweep
        /// </summary>
        /// <param name="isVbwActive">Parameter enable IF VBW path</param>
        /// <param name="isRbwActive">Parameter enable RBW settling</param>
        public void WaitForSettling(Boolean isVbwActive, Boolean isRbwActive)
        {
            UInt64 settlingTime = 0;
            Double settlingTimeSec = 0.0;

            // This must run before m_SettlePending is checked, because an active RBW sets the flag
            // even when nothing was queued.
            Monitor.Enter(this);
            RecalculateSettlingExpirationTimeCounts(isRbwActive);
            UInt64 queuedExpirationTimeCounts = m_NonRbwExpirationTimeCounts;
            Monitor.Exit(this);
            if (m_SettlePending)
            {
                UInt64 currentTime = CalculateAbsoluteCountsFromuS(0);

                // If expiry has already passed, no wait remains from the queued part.
                if (m_SettlingExpirationTimeCounts > currentTime)
                {
                    settlingTime = m_SettlingExpirationTimeCounts - currentTime;
                }
            }

            if (isVbwActive)
            {
                settlingTime += m_VbwSettlingTimeCounts;
            }

            if (settlingTime > m_MaxSettleTimeCounts)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "HadsHardwareSettling.WaitForSettling() - Queued settling time exceeds limits, clipping");
                settlingTime = m_MaxSettleTimeCounts;
            }

            settlingTimeSec = (settlingTime) / (Double)(TimeBase.TimeBaseFreq);
            SystemTimer.Tarry(settlingTimeSec);
            // The state is cleared after waiting unless a change was queued meanwhile, so the next
            // sweep waits only for newly queued changes.
            Monitor.Enter(this);
            if (m_NonRbwExpirationTimeCounts == queuedExpirationTimeCounts)
            {
                m_SettlingExpirationTimeCounts = 0;
                m_SettlePending = false;
            }
            Monitor.Exit(this);
        }

        /// <summary>
        /// Returns the current settling time needed. Resets the queued settling time to zero.
        /// </summary>
        /// <param name="isVbwActive">Parameter enable IF VBW path</param>
        /// <returns>Remaining settling time</returns>
        public Double CurrentSettlingTimeSec(Boolean isVbwActive)
        {
            return CurrentSettlingTimeSec(isVbwActive, true);
        }

        /// <summary>
        /// Returns the current settling time needed. Resets the queued settling time to zero.
        /// </summary>
        /// <param name="isVbwActive">Parameter enable IF VBW path</param>
        /// <param name="isRbwActive">Parameter enable RBW settling</param>
        /// <returns>Remaining settling time</returns>
        public Double CurrentSettlingTimeSec(Boolean isVbwActive, Boolean isRbwActive)
        {
            Int64 settlingTime = 0;
            Double settlingTimeSec = 0.0;

            RecalculateSettlingExpirationTimeCounts(isRbwActive);
            if (m_SettlePending)
            {
                UInt64 currentTime = CalculateAbsoluteCountsFromuS(0);
                // A signed subtraction is used so that a past expiry clamps to 0 instead of
                // wrapping.
                settlingTime = (Int64)m_SettlingExpirationTimeCounts - (Int64)currentTime;
                if (settlingTime < 0)
                {
                    settlingTime = 0;
                }
                // Reading clears the pending flag, so a second call without new queued changes
                // returns only the VBW and RBW parts.
                m_SettlePending = false;
            }

            if (isVbwActive)
            {
                settlingTime += m_VbwSettlingTimeCounts;
            }

            if (settlingTime > m_MaxSettleTimeCounts)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "HadsHardwareSettling.CurrentSettlingTimeSec() - Remaining settling time exceeds limits, clipping");
                settlingTime = m_MaxSettleTimeCounts;
            }

            settlingTimeSec = settlingTime / (Double)(TimeBase.TimeBaseFreq);
            return settlingTimeSec;
        }

        private void RecalculateSettlingExpirationTimeCounts(Boolean isRbwActive)
        {
            Monitor.Enter(this);
            UInt64 currentTime = CalculateAbsoluteCountsFromuS(0);

            // With nothing pending, expiration starts from now. Otherwise it is the latest queued
            // time, but never earlier than now.
            if (m_SettlePending == false)
            {
                m_SettlingExpirationTimeCounts = currentTime;
            }
            else
            {
                if (currentTime > m_NonRbwExpirationTimeCounts)
                    m_NonRbwExpirationTimeCounts = currentTime;
                m_SettlingExpirationTimeCounts = m_NonRbwExpirationTimeCounts;
            }

            if (isRbwActive == true)
            {
                // RBW time is added on top of the base expiration and also marks settling as
                // pending.
                m_SettlingExpirationTimeCounts += m_RbwSettlingTimeCounts;
                m_SettlePending = true;
            }

            Monitor.Exit(this);
        }

        private UInt64 CalculateAbsoluteCountsFromuS(UInt32 extraMicroSeconds)
        {
            UInt64 currTimeBase = (UInt64)TimeBase.TimeBaseCount;
            Double timeBaseFreq = TimeBase.TimeBaseFreq;
            // Microseconds are converted to counts and truncated. For example, a 10 MHz timebase
            // with 500 us gives 5000 counts.
            UInt32 extraCounts = (UInt32)(timeBaseFreq * extraMicroSeconds * 1e-6);

            return currTimeBase + extraCounts;
        }

        private Double ConvertCountToSec(UInt64 count)
        {
            long tbFreq = TimeBase.TimeBaseFreq;
            return count / (Double)tbFreq;
        }
    }
}
