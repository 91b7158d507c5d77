/*
 * Turns calibration signal paths on and off for one hardware variant by setting switch positions,
 * the alignment sequence generator and the AIF calibration output route. Bind looks these three
 * devices up by name after the base class binds. Each control method then null-checks a device
 * before touching it, so a device that was not found is skipped without error. Most control
 * methods finish by setting CalSwitchSettlingTimeInMilliSecs to 8, but calToronado2StepCalControl
 * leaves it unchanged.
 */
using System.Diagnostics;
using PelraRel.Physics.Timing;

namespace HADS
{
    public class CalSignalsP2 : CalSignals
    {
        #region Private Member Variables
        
        //ASG
        private AlignmentSequenceGenerator m_alignmentSequenceGenerator = null;
        //ECAL Source Switch
        private BasicSwitch m_ECalSourceSwitch = null;

        //----------------------------------------------------------------------
        // AIF SR
        //----------------------------------------------------------------------
        private SAAifSignalRoute m_AifSignalRoute = null;

       #endregion

        #region  public Functions

        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);

            // The "as" casts yield null when a name is missing or maps to another type, which is
            // why every control method checks these fields before use.
            m_alignmentSequenceGenerator = hwMgr.GetHardware("SequenceGenerator") as AlignmentSequenceGenerator;
            m_ECalSourceSwitch = hwMgr.GetHardware("ECalSourceSelectSwitch") as BasicSwitch;

            m_AifSignalRoute = hwMgr.GetHardware("AifSignalRoute") as SAAifSignalRoute;
        }

        #endregion

        #region protected Functions

        /// <summary>
        /// Declared virtual rather than override. Enabling closes the ECal and ECal source switches
        /// and opens the 322 amp switch, while disabling opens all three. The switch block runs
        /// only when all three switches are bound; the AIF route is set independently of them.
        /// </summary>
        protected virtual void cal50MHzCwECalControl(bool state)
        {
            if (state == true)
            {
                if (m_ECalSwitch != null && m_ECalSourceSwitch != null
                    && m_Cal322AmpSwitch != null)
                {
                    m_ECalSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                    m_ECalSourceSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                    m_Cal322AmpSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                }

                if (m_AifSignalRoute != null)
                {
                    m_AifSignalRoute.AifCalOutput = AifSignalRouteEnums.CalOutputEnum.CalPassthrough;
                }
            }
            else
            {
                if (m_ECalSwitch != null && m_ECalSourceSwitch != null
                    && m_Cal322AmpSwitch != null)
                {
                    m_ECalSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                    m_ECalSourceSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                    m_Cal322AmpSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                }

                if (m_AifSignalRoute != null)
                {
                    m_AifSignalRoute.AifCalOutput = AifSignalRouteEnums.CalOutputEnum.CalOff;
                }
            }
            // Reported to callers as the time to wait after this change, the same 8 ms for both
            // enable and disable.
            CalSwitchSettlingTimeInMilliSecs = 8;
        }

        /// <summary>
        /// The default alignment sequence is selected before the generator is enabled, so the
        /// generator starts on that sequence. The ECal source switch is part of the null check but
        /// is never moved here, so it keeps whatever position the 50 MHz control left it in.
        /// </summary>
        protected override void cal322MHzCombECalControl(bool state)
        {
            if (state == true)
            {
                if (m_alignmentSequenceGenerator != null)
                {
                    m_alignmentSequenceGenerator.AlignmentSequence = AlignmentSequenceGenerator.AlignmentSequenceTypes.DefaultAlignmentSeq;
                    m_alignmentSequenceGenerator.EnableAlignmentSequence = true;
                }

                //Enable ECal path        
                if (m_ECalSwitch != null && m_ECalSourceSwitch != null
                    && m_Cal322AmpSwitch != null)
                {
                    m_ECalSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                    m_Cal322AmpSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                }

                // Full comb drive of 2048 while enabled, 0 while disabled; it is written even when
                // none of the switches are bound.
                Cal322CombDriveLevel = 2048;

                if (m_AifSignalRoute != null)
                {
                    m_AifSignalRoute.AifCalOutput = AifSignalRouteEnums.CalOutputEnum.CalPassthrough;
                }
            }
            else
            {
                if (m_alignmentSequenceGenerator != null)
                {
                    m_alignmentSequenceGenerator.EnableAlignmentSequence = false;
                }

                //DISable ECal path        
                if (m_ECalSwitch != null && m_ECalSourceSwitch != null
                    && m_Cal322AmpSwitch != null)
                {
                    m_ECalSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                    m_Cal322AmpSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                }

                Cal322CombDriveLevel = 0;

                if (m_AifSignalRoute != null)
                {
                    m_AifSignalRoute.AifCalOutput = AifSignalRouteEnums.CalOutputEnum.CalOff;
                }
            }
            CalSwitchSettlingTimeInMilliSecs = 8;
        }

        /// <summary>
        /// Same steps as cal322MHzCombECalControl except that AlignmentSequence is not assigned, so
        /// the generator runs whichever sequence it already holds.
        /// </summary>
        protected override void cal322MHzCombForAlignControl(bool state)
        {
            if (state == true)
            {
                if (m_alignmentSequenceGenerator != null)
                {
                    m_alignmentSequenceGenerator.EnableAlignmentSequence = true;
                }

                if (m_ECalSwitch != null && m_ECalSourceSwitch != null
                    && m_Cal322AmpSwitch != null)
                {
                    m_ECalSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                    m_Cal322AmpSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                }

                Cal322CombDriveLevel = 2048;

                if (m_AifSignalRoute != null)
                {
                    m_AifSignalRoute.AifCalOutput = AifSignalRouteEnums.CalOutputEnum.CalPassthrough;
                }
            }
            else
            {
                if (m_alignmentSequenceGenerator != null)
                {
                    m_alignmentSequenceGenerator.EnableAlignmentSequence = false;
                }

                if (m_ECalSwitch != null && m_ECalSourceSwitch != null
                    && m_Cal322AmpSwitch != null)
                {
                    m_ECalSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                    m_Cal322AmpSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                }

                Cal322CombDriveLevel = 0;

                if (m_AifSignalRoute != null)
                {
                    m_AifSignalRoute.AifCalOutput = AifSignalRouteEnums.CalOutputEnum.CalOff;
                }
            }
            CalSwitchSettlingTimeInMilliSecs = 8;
        }

        /// <summary>
        /// Both branches are empty, so the only effect of either call is the 8 ms settling time.
        /// </summary>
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
        /// The Cal50Or322SwitchLatch write sits inside the route null check, so without a bound
        /// route neither the AIF output nor the latch changes. No settling time is set here, so the
        /// previous value carries over.
        /// </summary>
        protected override void calToronado2StepCalControl(bool state)
        {
            if (state == true)
            {
                if (m_AifSignalRoute != null)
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

        #endregion
    }
}
