
/*
 * Extends CalSignalsPerf for hardware with a second 4800 MHz path switch latch: Init and both 4800
 * controls drive Cal4800Switch0Latch and Cal4800Switch1Latch together. Bind also looks up two AIF
 * signal routes by name, and the Toronado2 step calibration writes to the SA route.
 * Cal322CombDriveLevel is again a no-op returning -1.
 */
namespace HADS
{
    public class CalSignalsPerfP2 : CalSignalsPerf
    {
        #region Private Member Variables

        AifSignalRoute m_WideBandAifSignalRoute = null;
       
        //----------------------------------------------------------------------
        // AIF SR
        //----------------------------------------------------------------------
        SAAifSignalRoute m_AifSignalRoute = null;

        #endregion

        #region  properties

        public override int Cal322CombDriveLevel
        {
            get
            {
                return -1;
            }
            set
            {//do nothing
            }
        }

        #region public methods

        public override void Init()
        {
            // The base Init runs first, so both 4800 path switch latches end at 0 after all base
            // initialization.
            base.Init();
            Cal4800Switch0Latch.Set(0);
            Cal4800Switch1Latch.Set(0);
        }

        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);
            m_AifSignalRoute = hwMgr.GetHardware("AifSignalRoute") as SAAifSignalRoute;
            m_WideBandAifSignalRoute = hwMgr.GetHardware("WideBandAifSignalRoute") as AifSignalRoute;
        }

        #endregion

        /// <summary>
        /// Same enable and disable order as the base version, with both path switches set to 1 to
        /// select the CW path and reset to 0 on disable. The settling time stays at 100 ms.
        /// </summary>
        protected override void cal4800MHzCwControl(bool state)
        {
            if (state == true)
            {
                Cal4800Switch0Latch.Set(1);
                Cal4800Switch1Latch.Set(1);

                Cal4800AmpPwrLatch.Set(1);

                Cal4800ForceALCOffLatch.Set(0);
                Cal4800ALCDriveLevel = this.Cal4800ALCDriveLevelTarget;

            }
            else //false....
            {
                Cal4800ALCDriveLevel = 0;
                Cal4800ForceALCOffLatch.Set(1);
                Cal4800AmpPwrLatch.Set(0);

                Cal4800Switch0Latch.Set(0);
                Cal4800Switch1Latch.Set(0);

            }

            CalSwitchSettlingTimeInMilliSecs = 100;
            
        }

        protected override void cal4800MHzCombControl(bool state)
        {
            if (state == true)
            {
                // Both CW path switches are written 0 on enable as well as disable, so the CW path
                // is never selected while the comb is active. This override settles in 100 ms,
                // compared with 8 in the base.
                Cal4800Switch0Latch.Set(0);
                Cal4800Switch1Latch.Set(0);
                Cal4800CombAmpSwitchLatch.Set(1);

                Cal4800AmpPwrLatch.Set(1);

                Cal4800ForceALCOffLatch.Set(0);
                Cal4800ALCDriveLevel = 4095;
            }
            else //false....
            {
                Cal4800Switch0Latch.Set(0);
                Cal4800Switch1Latch.Set(0);


                Cal4800ALCDriveLevel = 0;
                Cal4800ForceALCOffLatch.Set(1);
                Cal4800AmpPwrLatch.Set(0);
                Cal4800CombAmpSwitchLatch.Set(0);

            }

            CalSwitchSettlingTimeInMilliSecs = 100;
        }

        protected override void calWideBandStepCalControl(bool state)
        {
            if (state == true)
            {
            }
            else
            {
            }
            CalSwitchSettlingTimeInMilliSecs = 8;

        }

        /// <summary>
        /// As in CalSignalsP2: Cal50Or322SwitchLatch is written only when the route is bound, and
        /// the settling time is left as it was.
        /// </summary>
        protected override void calToronado2StepCalControl(bool state)
        {
            if (state == true)
            {
                if ( m_AifSignalRoute != null)
                {
                    m_AifSignalRoute.AifCalOutput = AifSignalRouteEnums.CalOutputEnum.CalWidebandAlignment;
                    Cal50Or322SwitchLatch.Set(0);
                }

            }
            else
            {
                if (m_AifSignalRoute != null)
                {
                    m_AifSignalRoute.AifCalOutput = AifSignalRouteEnums.CalOutputEnum.CalOff;
                }
            }
        }

        /// <summary>
        /// Both branches are empty and no settling time is set, so calling this changes nothing.
        /// </summary>
        protected override void calWideBandCwControl(bool state)
        {
            if (state == true)
            {
            }
            else
            {
            }
        }
        #endregion
    }
}
