/*
 * Drives calibration sources mostly through named Latch objects rather than switch devices. Bind
 * attaches every latch to the hardware manager, and Init drives each cached latch to a known off
 * state. enableCalSignal and disableCalSignal map a CalSignalTypes value to a per-signal control
 * method, which writes latches and drive levels and then sets the settling time. The cached
 * properties skip writes whose value is unchanged, but the control methods call Latch.Set
 * directly, so those caches change only when a property is assigned. Cal322CombDriveLevel is a
 * no-op here, so drive-level writes in this class reach hardware only through a subclass override.
 */
using PelraRel.Physics.Timing;

namespace HADS
{
    public class CalSignalsPerf : CalSignals
    {
        //Latch for 300 MHz power supply.
        public Latch Cal300CombLOSwitchLatch = new Latch("Cal300CombLOSwitchLatch");
        
        //Latch for Noise source power.
        public Latch CalNoiseSourcePowerSwitchLatch = new Latch("CalNoiseSourcePowerSwitchLatch");

        //Latch for 4800MHz power supply.
        public Latch Cal4800CombAmpSwitchLatch = new Latch("Cal4800CombAmpSwitchLatch");

        //Latch for 4800 MHz ALC on/off.
        public Latch Cal4800ForceALCOffLatch = new Latch("Cal4800ForceALCOffLatch");

        //Latch for mux select.  
        public Latch CalEcalSrcSwitchLatch = new Latch("CalEcalSrcSwitchLatch");

        //Latch for switch that selects between the mux outputs (ECAL or ALL_OFF), 
        //or the ECAL_RF_IN path.  
        public Latch CalEcalRFSwitchLatch = new Latch("CalEcalRFSwitchLatch");

        #region Private Member Variables

        /// <summary>
        /// Cached latch states for the properties below; a setter with an equal value does nothing,
        /// so Init sets each cache to another value first to force the write.
        /// </summary>
        bool m_Cal300MHzCombLo = false;
        bool m_CalNoiseSourcePower = false;
        bool m_Cal4800MHzCombPower = false;
        bool m_Cal4800ForceALCOff = false;

        /// <summary>
        /// The numeric values are not the latch codes. CalEcalSrcSwitch maps EcalPathOff to 0,
        /// Cal300MHzComb to 1 and Cal50MHz to 2, so Cal50MHz (0 here) is written as 2.
        /// </summary>
        public enum EcalPathTypes
        {
            Cal50MHz = 0,
            Cal300MHzComb = 1,
            EcalPathOff = 2,
        }

        /// <summary>
        /// These values match the codes written to CalEcalRFSwitchLatch one to one: 0 disconnected,
        /// 1 external input, 2 selected by the source switch.
        /// </summary>
        public enum EcalSrcSelTypes
        {
            PathDisconnected = 0,
            ExtECalInput = 1,
            SrcSelByRFSwitch = 2
        }

        /// <summary>
        /// Starting values for the two routing caches. Init flips them to another value before
        /// assigning, so the latches are written even though the caches already hold the off
        /// states.
        /// </summary>
        EcalPathTypes m_CalEcalSrcSwitch = EcalPathTypes.EcalPathOff;
        EcalSrcSelTypes m_CalEcalRFSwitch = EcalSrcSelTypes.PathDisconnected;

        #endregion

        #region Private Member Variables
        
        //ASG
        AlignmentSequenceGenerator m_alignmentSequenceGenerator = null;

        #endregion

        #region  properties

        /// <summary>
        /// The getter always returns -1 and writes are discarded. Every "Cal322CombDriveLevel =
        /// 2048" or "= 0" in this class therefore changes nothing unless a subclass overrides the
        /// property, as CalSignalsPerfP3 does.
        /// </summary>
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

        protected bool Cal300MHzCombLo
        {
            get { return m_Cal300MHzCombLo; }
            set
            {
                // Returning on an equal value avoids a redundant latch write, but it also means
                // the latch is written only when the cache differs from the request.
                if (m_Cal300MHzCombLo == value) return;

                m_Cal300MHzCombLo = value;
                // Stores the cache before writing, so if Set throws, the cache already shows the
                // new value.
                Cal300CombLOSwitchLatch.Set(value ? 1 : 0);
                
            }
        }

        protected bool CalNoiseSourcePower
        {
            get { return m_CalNoiseSourcePower; }
            set
            {
                if (m_CalNoiseSourcePower == value) return;

                m_CalNoiseSourcePower = value;
                CalNoiseSourcePowerSwitchLatch.Set(value ? 1 : 0);

            }
        }

        protected bool Cal4800MHzCombPower
        {
            get { return m_Cal4800MHzCombPower; }
            set
            {
                if (m_Cal4800MHzCombPower == value) return;

                m_Cal4800MHzCombPower = value;
                Cal4800CombAmpSwitchLatch.Set(value ? 1 : 0);
                
            }
        }

        protected bool Cal4800ForceALCOff
        {
            get { return m_Cal4800ForceALCOff; }
            set
            {
                if (m_Cal4800ForceALCOff == value) return;

                m_Cal4800ForceALCOff = value;
                Cal4800ForceALCOffLatch.Set(value ? 1 : 0);
            }
        }

        protected EcalPathTypes CalEcalSrcSwitch
        {
            get { return m_CalEcalSrcSwitch; }
            set
            {
                if (m_CalEcalSrcSwitch == value) return;

                m_CalEcalSrcSwitch = value;
                // Example: assigning Cal300MHzComb after EcalPathOff stores 1 in the cache and
                // writes 1; assigning Cal50MHz writes 2 through the final else.
                if (value == EcalPathTypes.EcalPathOff)
                    CalEcalSrcSwitchLatch.Set(0);   //0 = off
                else if (value == EcalPathTypes.Cal300MHzComb)
                    CalEcalSrcSwitchLatch.Set(1);
                else
                    CalEcalSrcSwitchLatch.Set(2);
            }

        }

        protected EcalSrcSelTypes CalEcalRFSwitch
        {
            get { return m_CalEcalRFSwitch; }
            set
            {
                if (m_CalEcalRFSwitch == value) return;

                m_CalEcalRFSwitch = value;

                // Any value other than the first two falls to the else branch and writes 2.
                if (value == EcalSrcSelTypes.PathDisconnected)
                    CalEcalRFSwitchLatch.Set(0);   //0 = disconnected
                else if (value == EcalSrcSelTypes.ExtECalInput)
                    CalEcalRFSwitchLatch.Set(1);  // external source
                else
                    CalEcalRFSwitchLatch.Set(2);  // selected by the 'Source Selection' switch.
                 
            }
        }
       #endregion

        #region  public Functions

        public override void Bind(HardwareManager hwMgr)
        {
            // The base binds first; then each latch owned by this class is attached. The sequence
            // generator may come back null, and every user checks for that.
            base.Bind(hwMgr);

            Cal300CombLOSwitchLatch.Bind(hwMgr);
            CalNoiseSourcePowerSwitchLatch.Bind(hwMgr);
            Cal4800CombAmpSwitchLatch.Bind(hwMgr);
            Cal4800ForceALCOffLatch.Bind(hwMgr);
            CalEcalSrcSwitchLatch.Bind(hwMgr);
            CalEcalRFSwitchLatch.Bind(hwMgr);
            m_alignmentSequenceGenerator = hwMgr.GetHardware("SequenceGenerator") as AlignmentSequenceGenerator;
        }

        public override void Init()
        {
            base.Init();
            // Forced write: setting the cache to true makes the following assignment of false pass
            // the equality check, so 0 really reaches Cal300CombLOSwitchLatch.
            m_Cal300MHzCombLo = true;
            Cal300MHzCombLo = false;
            Cal50Or322SwitchLatch.Set(0, false);

            // The ALC drive level is zeroed before the 4800 comb power is turned off and the ALC
            // is forced off.
            Cal4800ALCDriveLevel = 0;
            m_Cal4800MHzCombPower = true;
            Cal4800MHzCombPower = false;
            // Here the forced value is true: the cache is set to false first, so assigning true
            // writes 1 and leaves the ALC forced off.
            m_Cal4800ForceALCOff = false;
            Cal4800ForceALCOff = true;
            Cal4800Switch0Latch.Set(0, false);

            m_CalNoiseSourcePower = true;
            CalNoiseSourcePower = false;

            // Through the property mappings, EcalPathOff and PathDisconnected both write 0, so
            // both ECal routing latches end at 0.
            m_CalEcalSrcSwitch = EcalPathTypes.Cal50MHz;
            CalEcalSrcSwitch = EcalPathTypes.EcalPathOff;
            m_CalEcalRFSwitch = EcalSrcSelTypes.ExtECalInput;
            CalEcalRFSwitch = EcalSrcSelTypes.PathDisconnected;
        }
        #endregion

        #region protected Functions

        /// <summary>
        /// Writes 1 to Cal50Or322SwitchLatch to select the 50 MHz source and 0 to deselect it.
        /// </summary>
        protected override void cal50MHzCwControl(bool state)
        {
            if (state == true)
            {
                Cal50Or322SwitchLatch.Set(1, false);
            }
            else
            {
                Cal50Or322SwitchLatch.Set(0, false);
            }

            CalSwitchSettlingTimeInMilliSecs = 8;
        }

        protected override void cal300MHzCwControl(bool state)
        {
            // The drive level is cleared before the LO latch changes, though in this class the
            // write is discarded by the no-op property.
            Cal322CombDriveLevel = 0;

            if (state == true)
            {
                Cal300CombLOSwitchLatch.Set(1, false);
            }
            else
            {
                Cal300CombLOSwitchLatch.Set(0, false);
            }

            CalSwitchSettlingTimeInMilliSecs = 8;
        }

        /// <summary>
        /// The default alignment sequence is assigned before the generator is enabled. The comb LO
        /// latch and drive level are then set together: 1 and 2048 when enabling, 0 and 0 when
        /// disabling.
        /// </summary>
        protected override void cal322MHzCombControl(bool state)
        {
            if (state == true)
            {
                if (m_alignmentSequenceGenerator!= null)
                {
                    m_alignmentSequenceGenerator.AlignmentSequence = AlignmentSequenceGenerator.AlignmentSequenceTypes.DefaultAlignmentSeq;
                    m_alignmentSequenceGenerator.EnableAlignmentSequence = true;
                }

                Cal300CombLOSwitchLatch.Set(1, false);
                Cal322CombDriveLevel = 2048;
            }
            else
            {

                if (m_alignmentSequenceGenerator != null)
                {
                    m_alignmentSequenceGenerator.EnableAlignmentSequence = false;
                }

                Cal300CombLOSwitchLatch.Set(0, false);
                Cal322CombDriveLevel = 0;
            }

            CalSwitchSettlingTimeInMilliSecs = 8;
        }
      
        /// <summary>
        /// Enabling writes 1 to the ECal source latch and 2 to the ECal RF latch, sending the comb
        /// through the source-selected path; disabling writes 0 to both. These direct writes leave
        /// m_CalEcalSrcSwitch and m_CalEcalRFSwitch unchanged.
        /// </summary>
        protected override void cal300MHzCwEcalControl(bool state)
        {
            if (state == true)
            {
                Cal300CombLOSwitchLatch.Set(1, false);
                Cal322CombDriveLevel = 2048;

                CalEcalSrcSwitchLatch.Set(1);
                CalEcalRFSwitchLatch.Set(2);    //use 'source path' switch.
            }
            else  
            {
                Cal300CombLOSwitchLatch.Set(0, false);
                Cal322CombDriveLevel = 0;

                CalEcalSrcSwitchLatch.Set(0);
                CalEcalRFSwitchLatch.Set(0);
            }

            CalSwitchSettlingTimeInMilliSecs = 8;
        }

        /// <summary>
        /// Enabling steps through the path switch, amplifier power, releasing the forced ALC-off
        /// and then the drive level from Cal4800ALCDriveLevelTarget. Disabling walks the same steps
        /// in reverse, so the drive is zeroed and the ALC forced off before power is removed. The
        /// settling time is 100 ms here, not 8.
        /// </summary>
        protected override void cal4800MHzCwControl(bool state)
        {
            if (state == true)
            {
                //Use "CW" path for Toronado.  "Comb" path for 
                //Sierra.  Must use correct signal name in call to
                //enableCalSignal.
                Cal4800Switch0Latch.Set(1, false);
                
                Cal4800AmpPwrLatch.Set(1, false);

                Cal4800ForceALCOffLatch.Set(0, false);
                Cal4800ALCDriveLevel = this.Cal4800ALCDriveLevelTarget;
            }
            else //false....
            {
                Cal4800ALCDriveLevel = 0;
                Cal4800ForceALCOffLatch.Set(1, false);
                Cal4800AmpPwrLatch.Set(0, false);
                Cal4800Switch0Latch.Set(0, false);
            }

            CalSwitchSettlingTimeInMilliSecs = 100;
        }

        /// <summary>
        /// A virtual method of this class, not an override. It is the comb counterpart of
        /// cal4800MHzCwControl: it uses the comb amp latch and a fixed drive of 4095 instead of the
        /// target, with the same enable and disable order, and settles in 8 ms.
        /// </summary>
        protected virtual void cal4800MHzCombControl(bool state)
        {
            if (state == true)
            {
                Cal4800CombAmpSwitchLatch.Set(1, false);

                Cal4800AmpPwrLatch.Set(1, false);

                Cal4800ForceALCOffLatch.Set(0, false);
                Cal4800ALCDriveLevel = 4095;
            }
            else //false....
            {
                Cal4800ALCDriveLevel = 0;
                Cal4800ForceALCOffLatch.Set(1, false);
                Cal4800AmpPwrLatch.Set(0, false);
                Cal4800CombAmpSwitchLatch.Set(0, false);
            }

            CalSwitchSettlingTimeInMilliSecs = 8;
        }

        /// <summary>
        /// Combines cal322MHzCombControl with the ECal routing of cal300MHzCwEcalControl: LO 1,
        /// drive 2048, source latch 1 and RF latch 2 on enable, and all of them 0 on disable.
        /// </summary>
        protected override void cal322MHzCombECalControl(bool state)
        {
            if (state == true)
            {
                if (m_alignmentSequenceGenerator != null)
                {
                    m_alignmentSequenceGenerator.AlignmentSequence = AlignmentSequenceGenerator.AlignmentSequenceTypes.DefaultAlignmentSeq;//for toronado
                    m_alignmentSequenceGenerator.EnableAlignmentSequence = true;
                }

                Cal300CombLOSwitchLatch.Set(1, false);
                Cal322CombDriveLevel = 2048;

                CalEcalSrcSwitchLatch.Set(1);
                CalEcalRFSwitchLatch.Set(2);    //0 = path disconnected; 1 = ext sig amp; 2 = thru (DEFAULT).
            }
            else  // false
            {
                if (m_alignmentSequenceGenerator != null)
                {
                    m_alignmentSequenceGenerator.EnableAlignmentSequence = false;
                }

                Cal300CombLOSwitchLatch.Set(0, false);
                Cal322CombDriveLevel = 0;

                CalEcalSrcSwitchLatch.Set(0);
                CalEcalRFSwitchLatch.Set(0);    //0 = path disconnected; 1 = ext sig amp; 2 = thru (DEFAULT).
            }

            CalSwitchSettlingTimeInMilliSecs = 8;
        }

        protected override void cal322MHzCombForAlignControl(bool state)
        {
            // Runs before either branch, so the noise source is powered off whenever the alignment
            // comb path is switched on or off.
            CalNoiseSourcePowerSwitchLatch.Set(0);

            // Unlike cal322MHzCombECalControl, AlignmentSequence is not assigned here, so the
            // generator keeps its current sequence.
            if (state == true)
            {
                if ( m_alignmentSequenceGenerator != null)
                {
                    m_alignmentSequenceGenerator.EnableAlignmentSequence = true;
                }

                Cal300CombLOSwitchLatch.Set(1);
                Cal322CombDriveLevel = 2048; //4095 too much!

                CalEcalSrcSwitchLatch.Set(1);
                CalEcalRFSwitchLatch.Set(2);    //0 = path disconnected; 1 = ext sig amp; 2 = thru (DEFAULT).
            }
            else
            {
                if ( m_alignmentSequenceGenerator != null)
                {
                    m_alignmentSequenceGenerator.EnableAlignmentSequence = false;
                }

                Cal300CombLOSwitchLatch.Set(0);
                Cal322CombDriveLevel = 0;

                CalEcalSrcSwitchLatch.Set(0);
                CalEcalRFSwitchLatch.Set(0);    //0 = path disconnected; 1 = ext sig amp; 2 = thru (DEFAULT).
            }

            CalSwitchSettlingTimeInMilliSecs = 8;
        }

        /// <summary>
        /// Both branches are empty, so only the 8 ms settling time is set.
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

        protected virtual void calWidebandNoiseSourceControl(bool state)
        {
            if (state == true)
            {
                CalNoiseSourcePowerSwitchLatch.Set(1);
            }
            else
            {
                CalNoiseSourcePowerSwitchLatch.Set(0);
            }

            CalSwitchSettlingTimeInMilliSecs = 8;
        }

        /// <summary>
        /// Powers the noise source and routes it through the ECal path with the same latch codes as
        /// the comb ECal case: source 1 and RF 2 on, 0 and 0 off.
        /// </summary>
        protected virtual void calWidebandNoiseSourceECalControl(bool state)
        {
            if (state == true)
            {
                CalNoiseSourcePowerSwitchLatch.Set(1);

                CalEcalSrcSwitchLatch.Set(1);
                CalEcalRFSwitchLatch.Set(2);    //0 = path disconnected; 1 = ext sig amp; 2 = thru (DEFAULT).  
            }
            else
            {
                CalNoiseSourcePowerSwitchLatch.Set(0);

                CalEcalSrcSwitchLatch.Set(0);
                CalEcalRFSwitchLatch.Set(0);    //0 = path disconnected; 1 = ext sig amp; 2 = thru (DEFAULT).
            }

            CalSwitchSettlingTimeInMilliSecs = 8;
        }

        /// <summary>
        /// Types without a case, and there is no default, leave the hardware and the settling time
        /// unchanged. CalNoSignal only zeroes the settling time.
        /// </summary>
        protected override void enableCalSignal(CalSignalTypes whichCalSignal)
        {
            switch (whichCalSignal)
            {
                case CalSignalTypes.CalNoSignal:
                    CalSwitchSettlingTimeInMilliSecs = 0;
                    break;

                case CalSignalTypes.Cal50MHzCw:
                    cal50MHzCwControl(true);
                    break;
                case CalSignalTypes.Cal300MHzCw:
                    cal300MHzCwControl(true);
                    break;
                case CalSignalTypes.Cal322MHzComb:
                    cal322MHzCombControl(true);
                    break;
                case CalSignalTypes.Cal4800MHzCw:
                    cal4800MHzCwControl(true);
                    break;
                case CalSignalTypes.Cal322MHzCombECal:
                    cal322MHzCombECalControl(true);
                    break;
                case CalSignalTypes.Cal50MHzCwECal:
                    // Handled inline through m_Ecal50MhzCwSignal. The settling time comes from
                    // that object's SettlingInMillisecs, and if the object is null nothing
                    // happens, not even a settling-time change.
                    if (m_Ecal50MhzCwSignal != null)
                    {
                        m_Ecal50MhzCwSignal.EnableRoute(true);
                        CalSwitchSettlingTimeInMilliSecs = (uint)m_Ecal50MhzCwSignal.SettlingInMillisecs;
                    }
                    break;
                case CalSignalTypes.Cal322MHzCombForAlign:
                    cal322MHzCombForAlignControl(true);
                    break;
                case CalSignalTypes.Cal4800Comb:
                    cal4800MHzCombControl(true);
                    break;
                case CalSignalTypes.CalWideBandNoiseSource:
                    calWidebandNoiseSourceControl(true);
                    break;
                case CalSignalTypes.CalWideBandNoiseSourceECal:
                    calWidebandNoiseSourceECalControl(true);
                    break;

                case CalSignalTypes.CalWideBandStepCal:
                    calWideBandStepCalControl(true);
                    break;

                case CalSignalTypes.CalToronado2StepCal:
                    calToronado2StepCalControl(true);
                    break;  

                case CalSignalTypes.CalWideBandCw:
                    calWideBandCwControl(true);
                    break;

                case CalSignalTypes.Cal300MHzCwEcal:
                    cal300MHzCwEcalControl(true);
                    break;
            }
        }

        /// <summary>
        /// Mirror of enableCalSignal: each case calls the same control method with false, and
        /// Cal50MHzCwECal is again handled inline through m_Ecal50MhzCwSignal.
        /// </summary>
        protected override void disableCalSignal(CalSignalTypes whichCalSignal)
        {
            switch (whichCalSignal)
            {
                case CalSignalTypes.CalNoSignal:
                    CalSwitchSettlingTimeInMilliSecs = 0;
                    break;

                case CalSignalTypes.Cal50MHzCw:
                    cal50MHzCwControl(false);
                    break;
                case CalSignalTypes.Cal300MHzCw:
                    cal300MHzCwControl(false);
                    break;
                case CalSignalTypes.Cal322MHzComb:
                    cal322MHzCombControl(false);
                    break;
                case CalSignalTypes.Cal4800MHzCw:
                    cal4800MHzCwControl(false);
                    break;
                case CalSignalTypes.Cal322MHzCombECal:
                    cal322MHzCombECalControl(false);
                    break;
                case CalSignalTypes.Cal50MHzCwECal:
                    if (m_Ecal50MhzCwSignal != null)
                    {
                        m_Ecal50MhzCwSignal.EnableRoute(false);
                        CalSwitchSettlingTimeInMilliSecs = (uint)m_Ecal50MhzCwSignal.SettlingInMillisecs;
                    }
                    break;
                case CalSignalTypes.Cal322MHzCombForAlign:
                    cal322MHzCombForAlignControl(false);
                    break;
                case CalSignalTypes.Cal4800Comb:
                    cal4800MHzCombControl(false);
                    break;
                case CalSignalTypes.CalWideBandNoiseSource:
                    calWidebandNoiseSourceControl(false);
                    break;
                case CalSignalTypes.CalWideBandNoiseSourceECal:
                    calWidebandNoiseSourceECalControl(false);
                    break;

                case CalSignalTypes.CalWideBandStepCal:
                    calWideBandStepCalControl(false);
                    break;

                case CalSignalTypes.CalToronado2StepCal:
                    calToronado2StepCalControl(false);
                    break;

                case CalSignalTypes.CalWideBandCw:
                    calWideBandCwControl(false);
                    break;

                case CalSignalTypes.Cal300MHzCwEcal:
                    cal300MHzCwEcalControl(false);
                    break;
            }
        }
    

        #endregion
    }
}
