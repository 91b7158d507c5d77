namespace HADS
{
    using System;
    using PelraRel.SAPhysics.AlignData;
    using PelraRel.SAPhysics.AlignData.CalFiles;

    /// <summary>
    /// This class represents the uWaveFrontEnd hardware.
    ///
    /// This class has a set of entries for "controlling" the various route and band switches in a the hardware.
    /// This class computes the proper bits of all the various shift registers and latched relays for these button state changes.
    /// In addition to the bits, these set methods also queue the settle time of the appropriate device
    /// to prepare the hardware for the current sweep setup.
    ///
    /// Caveats: This class is ignorant of the current sweep configuration.
    /// </summary>
    public class uWaveSAFrontEnd2 : RFSAFrontEnd2
    {
        #region LoExtMixPortBand2X Calibration table indexes

        /// <summary>
        /// Cal file row indexes for the "ExtMix2XPathBandWidths" file, and slots in the doubler
        /// limit arrays. Cal values are RF frequencies in Hz; the arrays hold YTO LO frequencies,
        /// half of those.
        /// </summary>
        private static class ExtMixConsts
        {
            public const int CalFileBandAStartIndx = 4;  // [X2 B1A Min Freq (Hz):]
            public const int CalFileBandAStopIndx  = 5;  // [X2 B1A Max Freq (Hz):]
            public const int CalFileBandBStartIndx = 6;  // [X2 B1C Min Freq (Hz):]
            public const int CalFileBandBStopIndx  = 7;  // [X2 B1C Max Freq (Hz):]

            public const int FullBandStartIndx = 0;      // [X2 Min Freq (Hz):]
            public const int FullBandStopIndx  = 0;      // [X2 Max Freq (Hz):]
            public const int BandAStartIndx    = 1;      // [X2 Min Freq (Hz):]
            public const int BandAStopIndx     = 1;      // [X2 Max Freq (Hz):]
            public const int BandBStartIndx    = 2;      // [X2 Min Freq (Hz):]
            public const int BandBStopIndx     = 2;      // [X2 Max Freq (Hz):]
        }
        #endregion

        protected BasicSwitch m_RFSwitch;
        /// <summary>
        /// Slot 0 is the full doubler range and is used as the clamp for the cal handler. Slots 1
        /// and 2 are the band A and band B limits, overwritten from the cal file when it changes.
        /// </summary>
        protected double[] m_WaimeaDoublerMinYTOLOFreq = {3.9e9, 3.9e9, 5.125e9 };
        protected double[] m_WaimeaDoublerMaxYTOLOFreq = {7.05e9, 5.175e9, 7.05e9};

        protected static uint Band1 = 0x0200;

        protected static uint Band2 = 0x0200 | 0x0800;

        protected static uint Band3 = 0x0200 | 0x1000 | 0x2000;

        protected static uint Band4 = 0x0200 | 0x0800 | 0x1000 | 0x2000;

        protected static uint ExtMixLoX1 = 0x1001 | 0x0200;

        protected static uint ExtMixLoX2 = 0x1001 | 0x0200 | 0x0800;

        /// <summary> Shift Register: (binary) </summary>
        protected static uint Band0ShiftRegister = 65536 | 1024 | 256 | 10;

        protected static uint Band1ShiftRegister = 0 | 1024 | 256 | 8;

        protected static uint Band2ShiftRegister = 0x4000 | 0x0400 | 0x0080 | 1;

        protected static uint Band3ShiftRegister = 256 | 512 | 8 | 6;

        protected static uint Band4ShiftRegister = 0x4000 | 0x0200 | 0x0080 | 7;

        protected static uint ExtMixLoX1ShiftRegister = 2048 | 256 | 8 | 4;

        protected static uint ExtMixLoX2AShiftRegister = 4096 | 2048 | 256 | 16 | 5;

        protected static uint ExtMixLoX2BShiftRegister = 32768 | 16384 | 2048 | 64 | 5;

        protected static uint ExtMixLoX2LShiftRegister = 16384 | 2048 | 128 | 5;


        /// <summary>
        /// Default Constructor
        /// </summary>
        public uWaveSAFrontEnd2()
        {
        }

        /// <summary>
        ///  Logical RF path (band route) through the front end. This is control through the
        ///  CONFIG button. Each band may use a different Fixed RBW filter.
        /// </summary>
        public override MixFreqBandRouteSelectEnum MixFreqBandRoute
        {
            get
            {
                // If the latch is absent, not read, or not bound, the cached route is returned
                // without touching hardware.
                if (ReadLatchValue == true && this.SwitchControlAllLatch != null)
                {
                    if (SwitchControlAllLatch.Bound == false)
                    {
                        return m_MixFreqBandRoute;
                    }

                    UInt32 latchValue = 0;
                    SwitchControlAllLatch.Get(ref latchValue);

                    // Attenuator bits are masked off so only the routing bits decide the route.
                    latchValue &= m_clearAttenBits;                    // Don't care about atten bits.

                    // Comparisons run in order and the first match wins. Any value matching no
                    // constant is reported as RFBand0.
                    if (latchValue == Band1)
                    {
                        m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand1;
                    }
                    else if (latchValue == Band2)
                    {
                        m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand2;
                    }
                    else if (latchValue == Band3)
                    {
                        m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand3;
                    }
                    else if (latchValue == Band4)
                    {
                        m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand4;
                    }
                    else if (latchValue == ExtMixLoX1)
                    {
                        m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.ExMxBandX1;
                    }
                    else if (latchValue == ExtMixLoX2)
                    {
                        m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.ExMxBandX2;
                    }
                    else
                    {
                        m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.RFBand0;
                    }
                }

                return m_MixFreqBandRoute;
            }
            set
            {
                // The base setter runs first so the preamp path and the switch logic below act on
                // the new route.
                base.MixFreqBandRoute = value;
                SetLowNoisePreampPath();
                if (m_RFSwitch != null)
                {
                    // The RF switch is opened for RFBand0 and DirectConversionBand and closed for
                    // every other route. Nothing is switched when no "RFSwitch" was bound.
                    if (m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0 ||
                        m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.DirectConversionBand)
                    {
                        m_RFSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                    }
                    else
                    {
                        m_RFSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                    }
                }

                // if not in RFBand0, control preamp settings.
                if (m_MixFreqBandRoute != MixFreqBandRouteSelectEnum.RFBand0)
                {
                    // FrontEndPreamp and any unlisted route leave the high-band preamp switch as
                    // it was.
                    switch (m_PreampRoute)
                    {
                        case FESignalRoute.PreampRouteSelectEnum.Preamp:
                        case FESignalRoute.PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp:
                        case FESignalRoute.PreampRouteSelectEnum.MaxGain:
                            SetHBPreampSwitch(true);
                            break;
                        case FESignalRoute.PreampRouteSelectEnum.PreampBypass:
                        case FESignalRoute.PreampRouteSelectEnum.LowNoisePreamp:
                            SetHBPreampSwitch(false);
                            break;
                        // These cases do not change the power state of the external preamp switch.
                        case FESignalRoute.PreampRouteSelectEnum.FrontEndPreamp:
                        default:
                            break;
                    }
                }
            }
        }

        public override Double[] MinLOFreqForFrontEndDoubler
        {
            get { return m_WaimeaDoublerMinYTOLOFreq; }
        }

        public override Double[] MaxLOFreqForFrontEndDoubler
        {
            get { return m_WaimeaDoublerMaxYTOLOFreq; }
        }

        public override Boolean HasMultipleLoDoublerPaths
        {
            get { return true; }
        }

        public override void Bind(HardwareManager hdwMgr)
        {
            base.Bind(hdwMgr);

            // This is null when the hardware is missing or is not a BasicSwitch, and the route
            // setter then skips the switch.
            m_RFSwitch = hdwMgr.GetHardware("RFSwitch") as BasicSwitch;

            // The subscription keeps the doubler limits following cal edits. Without the cal file
            // the default limits stay in force.
            BasicCalFile calFile = AlignDataFactory.Instance.GetCalFile("ExtMix2XPathBandWidths") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged +=
                    new BasicCalFile.ItemChangedEventHandler(ExtMix2XBandWidthRowChanged);
            }
        }


        public override UInt32
            GetFERouteLatchSetting(FESignalRoute.ECalRouteSelectEnum eCalRoute,
                                   FESignalRoute.PreampRouteSelectEnum preampRoute,
                                   FESignalRoute.ElecAttenRouteSelectEnum eAttenRoute, MixFreqBandRouteSelectEnum mixBand)
        {
            UInt32 latchSetting = 0;

            // RFBand0 defers to the base. The other bands use only the band constant and ignore
            // the cal, preamp and atten arguments. A band not listed below, such as ExMxBandX2A or
            // ExMxBandX2B, yields 0.
            if (mixBand == MixFreqBandRouteSelectEnum.RFBand0)
            {
                latchSetting = base.GetFERouteLatchSetting(eCalRoute, preampRoute, eAttenRoute, mixBand);
            }
            else
            {
                switch (mixBand)
                {
                    case MixFreqBandRouteSelectEnum.UWBand1:
                        latchSetting = Band1;
                        break;

                    case MixFreqBandRouteSelectEnum.UWBand2:
                        latchSetting = Band2;
                        break;

                    case MixFreqBandRouteSelectEnum.UWBand3:
                        latchSetting = Band3;
                        break;

                    case MixFreqBandRouteSelectEnum.UWBand4:
                        latchSetting = Band4;
                        break;

                    case MixFreqBandRouteSelectEnum.ExMxBandX1:
                        latchSetting = ExtMixLoX1;
                        break;

                    case MixFreqBandRouteSelectEnum.ExMxBandX2:
                        latchSetting = ExtMixLoX2;
                        break;
                }
            }

            return latchSetting;
        }

        /// <summary>
        /// The supplied method does not honor the state of the microwave module bypass switch
        /// </summary>
        /// <returns>the latch value with the mixer band applied</returns>
        protected override uint GetFERouteLatchSetting()
        {
            UInt32 latchSetting = 0;
            //
            //  Bypass microwave LO routes if RF0 is selected.
            if (m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0)
            {
                latchSetting = base.GetFERouteLatchSetting();
            }
            else
            {
                latchSetting = GetFERouteLatchSetting(ECalRoute, PreampRoute, ElecAttenRoute, MixFreqBandRoute);
            }

            return latchSetting;
        }

        /// <summary>
        /// Called at the end of a sweep or when a band change occurs.
        /// </summary>
        protected override void SetFEControlLatches()
        {
            // CONTROL All
            base.SetFEControlLatches();
            // The shift register word is written only when it differs from the cached
            // m_FeRouteRF2, so repeated calls cost no hardware writes.
            UInt32 ctrl2AllLatch = GetFERouteShiftRegisterLatchSetting();
            if (m_FeRouteRF2 != ctrl2AllLatch && this.SwitchControl2AllLatch != null)
            {
                if (SwitchControl2AllLatch.Bound == false)
                {
                    // Returning before updating the cache means the write is tried again on the
                    // next call once the latch is bound.
                    return;
                }
                // In RFBand0 the register is neither written nor cached, so the next microwave
                // route always differs and gets written.
                if (m_MixFreqBandRoute != MixFreqBandRouteSelectEnum.RFBand0)
                {
                    SwitchControl2AllLatch.Set(ctrl2AllLatch, false);
                    // Milliseconds are converted to microseconds, so 2.5 ms queues 2500 us. The
                    // cast truncates any fraction of a microsecond.
                    if (m_settlingTimeInMilliSecs > 0.0)
                        HadsHardwareSettling.Instance.QueueSettlingTimeuSec((uint)(m_settlingTimeInMilliSecs * 1000));

                    m_FeRouteRF2 = ctrl2AllLatch;
                }
            }
        }

        /// <summary>
        /// returns the shift register latch values that control the FE route switches
        /// </summary>
        /// <returns>the latch value for band switch entry</returns>
        protected override UInt32 GetFERouteShiftRegisterLatchSetting()
        {
            UInt32 latchSetting = 0;
            if (m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0)
            {
                latchSetting = Band0ShiftRegister;
            }
            else
            {
                // ExMxBandX2 maps to the L register word. Routes not listed, including
                // DirectConversionBand, give 0.
                switch (m_MixFreqBandRoute)
                {
                    case MixFreqBandRouteSelectEnum.UWBand1:
                        latchSetting = Band1ShiftRegister;
                        break;

                    case MixFreqBandRouteSelectEnum.UWBand2:
                        latchSetting = Band2ShiftRegister;
                        break;

                    case MixFreqBandRouteSelectEnum.UWBand3:
                        latchSetting = Band3ShiftRegister;
                        break;

                    case MixFreqBandRouteSelectEnum.UWBand4:
                        latchSetting = Band4ShiftRegister;
                        break;

                    case MixFreqBandRouteSelectEnum.ExMxBandX1:
                        latchSetting = ExtMixLoX1ShiftRegister;
                        break;

                    case MixFreqBandRouteSelectEnum.ExMxBandX2:
                        latchSetting = ExtMixLoX2LShiftRegister;
                        break;

                    case MixFreqBandRouteSelectEnum.ExMxBandX2A:
                        latchSetting = ExtMixLoX2AShiftRegister;
                        break;

                    case MixFreqBandRouteSelectEnum.ExMxBandX2B:
                        latchSetting = ExtMixLoX2BShiftRegister;
                        break;
                }
            }

            return latchSetting;
        }

        /// <summary>
        /// Handle a CalFile change event.  Updates internals variables: this.m_WaimeaDoublerMinYTOLOFreq and this.m_WaimeaDoublerMaxYTOLOFreq
        /// </summary>
        /// <param name="sender">Not Used</param>
        /// <param name="e">Contains Index and Value fields</param>
        private void ExtMix2XBandWidthRowChanged(object sender, CalFileChangedEventArgs e)
        {
            Int32 indx = e.Index;
            Double value = e.Value;

            switch (indx)
            {
                case ExtMixConsts.CalFileBandAStartIndx:
                    // Band A start is held at no less than twice the full-range minimum. With the
                    // default 3.9e9 Hz, a value below 7.8e9 Hz becomes 7.8e9, stored as an LO of
                    // 3.9e9.
                    if (value < m_WaimeaDoublerMinYTOLOFreq[0] * 2.0)
                    {
                        value = m_WaimeaDoublerMinYTOLOFreq[0] * 2.0;
                    }
                    m_WaimeaDoublerMinYTOLOFreq[1] = value / 2.0;
                    break;

                case ExtMixConsts.CalFileBandAStopIndx:
                    // RF is halved to get the LO, so 10.35e9 Hz gives 5.175e9 Hz.
                    m_WaimeaDoublerMaxYTOLOFreq[1] = value / 2.0;
                    break;

                case ExtMixConsts.CalFileBandBStartIndx:
                    m_WaimeaDoublerMinYTOLOFreq[2] = value / 2.0;
                    break;

                case ExtMixConsts.CalFileBandBStopIndx:
                    // Band B stop is held at no more than twice the full-range maximum, 14.1e9 Hz
                    // by default, giving 7.05e9 Hz. Indexes not listed are ignored.
                    if (value > m_WaimeaDoublerMaxYTOLOFreq[0] * 2.0)
                    {
                        value = m_WaimeaDoublerMaxYTOLOFreq[0] * 2.0;
                    }
                    m_WaimeaDoublerMaxYTOLOFreq[2] = value / 2.0;
                    break;
            }
        }
    }
}
