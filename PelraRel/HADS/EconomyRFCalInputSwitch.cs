/*
 * Presets the RFCalInputSwitch base with a 1.6 microsecond settling period and negative switch
 * logic; everything else is inherited unchanged.
 */
using PelraRel.Physics.Timing;

namespace HADS
{
    public class EconomyRFCalInputSwitch : RFCalInputSwitch
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public EconomyRFCalInputSwitch()
        {
            SettlingPeriodDurationInSecs = 1.6e-6;
            SwitchLogic = SenseEnum.Negative;
        }
        #endregion
    }
}
