/*
 * Exposes two overload delay clock counts as properties and reads or writes each one through its
 * own hardware latch on every access.
 */
using System;

namespace HADS.SigAcq
{
    public class ToronadoOverloadDetector : OverloadDetector
    {
        public Latch ml_OverloadMaskDelay;
        public Latch ml_OverloadRemaskDelay;

        public override int OverloadMaskDelay
        {
            get
            {
                int ClockCount = 0;
                ml_OverloadMaskDelay.Get(ref ClockCount);

                return ClockCount;
            }
            set { ml_OverloadMaskDelay.Set(value, false); }
        }

        /// <summary>
        /// The latch is read into a UInt32 and widened to UInt64 on return.
        /// </summary>
        public override UInt64 OverloadRemaskDelay
        {
            get
            {
                UInt32 ClockCount = 0;
                ml_OverloadRemaskDelay.Get(ref ClockCount);
                return ClockCount;
            }
            set { ml_OverloadRemaskDelay.Set(value, false); }
        }

        #region LogicalMeasHW Interface
        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);
            // The base class binds first; each delay latch is bound only if it has been assigned.
            if (ml_OverloadMaskDelay != null) ml_OverloadMaskDelay.Bind(hwMgr);
            if (ml_OverloadRemaskDelay != null) ml_OverloadRemaskDelay.Bind(hwMgr);
        }
        #endregion
    }
}
