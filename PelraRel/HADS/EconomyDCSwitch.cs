/*
 * Presets the DCSwitch base with a 1.6 microsecond settling period and negative switch logic;
 * everything else is inherited unchanged.
 */
using PelraRel.Physics.Timing;

namespace HADS
{
    public class EconomyDCSwitch : DCSwitch
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public EconomyDCSwitch()
        {
            SettlingPeriodDurationInSecs = 1.6e-6;
            SwitchLogic = SenseEnum.Negative;
        }
        #endregion
    }
}
