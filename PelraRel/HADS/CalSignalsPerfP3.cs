
/*
 * Gives the 322 MHz comb drive level a real backing latch, Cal322VGADriveLevelLatch, in place of
 * the no-op property of its base classes.
 */
namespace HADS
{
    public class CalSignalsPerfP3 : CalSignalsPerfP2
    {
        #region  properties

        /// <summary>
        /// Reads and writes happen only when the latch exists and is bound. Otherwise the getter
        /// returns 0 and the setter does nothing. Each write first sets 0, pauses briefly through
        /// SystemTimer.Tarry, then writes the requested value, so for example 2048 is reached only
        /// after the latch has passed through 0.
        /// </summary>
        public override int Cal322CombDriveLevel
        {
            get 
            {
                int cDriveLevel = 0;
                if (Cal322VGADriveLevelLatch != null && Cal322VGADriveLevelLatch.Bound == true)
                {
                    Cal322VGADriveLevelLatch.Get(ref cDriveLevel);
                }

                return cDriveLevel;
            }
            set
            {
                if (Cal322VGADriveLevelLatch != null && Cal322VGADriveLevelLatch.Bound == true)
                {
                    Cal322VGADriveLevelLatch.Set(0, false);
                    PelraRel.Physics.Timing.SystemTimer.Tarry(2 * .000001);
                    Cal322VGADriveLevelLatch.Set(value, false);
                }
            }
        }
        #endregion
    }
}
