namespace HADS
{
    using System;
    using PelraRel.Physics;
    using PelraRel.Physics.Logging;
    using PelraRel.SAPhysics.AlignData;
    using PelraRel.SAPhysics.AlignData.CalFileItem;
    using PelraRel.SAPhysics.AlignData.CalFiles;
    using System.Diagnostics;

    /// <summary>
    /// IFMuxSignalRoute class controls IFMux
    /// </summary>
    public class IFMuxSignalRoute : LogicalMeasHW
    {
        /// <summary>
        /// Size of the tables for calibration data
        /// </summary>
        private readonly int SIZEOFCALTABLE;

        /// <summary>
        /// wb IF frequency (2nd)
        /// </summary>
        private const double WB_IF_255 = 750.0E6f;

        /// <summary>
        /// Dual wb IF frequency (1st)
        /// </summary>
        private const double DOUBLE_WB_IF_255 = 877.1484375E6;

        /// <summary>
        /// Aux IF out attenuator
        /// </summary>
        private double[] m_IFMuxAuxIFOutAttenValues;

        /// <summary>
        /// Aux IF Out attenuator  defaults.
        /// </summary>
        private double[] m_IFMuxAuxIFOutAttenDefaultsValues;

        /// <summary>
        ///  External mixers attenuator
        /// </summary>
        private double[] m_ExtMixIFMuxAuxIFOutAttenuator;
        #region Variables
        /// <summary>
        /// Arbitrary LO IF VCO frequency
        /// </summary>
        public Latch m_IFMuxArbIFVcoFreq;

        /// <summary>
        /// Object to store the hardware statistics info
        /// </summary>
        protected HardwareStatistics m_hardwareStatistics;

        /// <summary>
        /// Optimal reference attenuation of the aux IF out attenuator
        /// </summary>
        private double m_ifmux_opt_ref_atten_dB;

        /// <summary>
        /// Field to cache auxiliary IF out frequency
        /// </summary>
        protected double m_ArbAuxIFOutFreq;

        /// <summary>
        /// Field storing the current auxiliary IF out attenuation
        /// </summary>
        protected double m_AuxIFOutAttenCurrent;

        /// <summary>
        ///  Aux if out Attenuator error after step attenuator applied.
        /// </summary>
        protected double m_AuxIFOutAttenErr;

        /// <summary>
        ///  IF Mux input
        /// </summary>
        private BasicMux m_IFMuxInputSel;

        /// <summary>
        ///  IF Mux output
        /// </summary>
        private BasicMux m_IFMuxOutputSel;

        /// <summary>
        /// Finebias control logic 12 bit
        /// </summary>
        private Dac12Bit m_IFMuxExtMixBiasDac;

        /// <summary>
        /// IF out attenuator
        /// </summary>
        private Gain m_IFMuxIFOutAtten;

        /// <summary>
        ///  Aux IF out
        /// </summary>
        private BasicMux m_IFMuxAuxIFOutSel;

        /// <summary>
        ///  IF Mux log amp filter select
        /// </summary>
        private BasicSwitch m_IFMuxLogAmpFilterSel;

        /// <summary>
        ///  Arb IF VCO Bias Enable
        /// </summary>
        private BasicSwitch m_IFMuxArbIFVcoBiasEn;

        /// <summary>
        ///  Rf burst trigger level
        /// </summary>
        private Dac12Bit m_IFMuxRFBurstTrigLevelDac;

        /// <summary>
        ///  IF Mux RF Burst Trigger output select
        /// </summary>
        private BasicMux m_IFMuxRFBurstTrigOutSel;

        /// <summary>
        ///  ADC reads (SA FEC)
        /// </summary>
        private SAFecDiagnostics m_SaFecDiag;

        /// <summary>
        /// Gain compensator
        /// </summary>
        private GainCompensator m_GainCompensator;

        /// <summary>
        ///  Frequency Response Compensator
        /// </summary>
        private FreqRespCompensator m_FreqRespCompensator;

        /// <summary>
        ///  Mo Mux Signal Route
        /// </summary>
        private MoMuxSignalRoute m_moMuxSignalRoute;

        /// <summary>
        /// Capabilities of HW
        /// </summary>
        private HWCapabilitiesContainer m_HwCapabilities;

        /// <summary>
        ///  Cal File Item: narrow IF High Band Nominal Path System Gain
        /// </summary>
        private CalFileDoubleItem m_NBIF_HighBandNominalPathSystemGain;
        /// <summary>
        ///  Cal File Item: MB IF High Band Nominal Path System Gain
        /// </summary>
        private CalFileDoubleItem m_MBIF_HighBandNominalPathSystemGain;
        /// <summary>
        ///  Cal File Item: WB IF High Band Nominal Path System Gain
        /// </summary>
        private CalFileDoubleItem m_WBIF_HighBandNominalPathSystemGain;
        /// <summary>
        ///  Cal File Item: Narrow IF Low Band Nominal Path System Gain
        /// </summary>
        private CalFileDoubleItem m_NBIF_LowBandNominalPathSystemGain;
        /// <summary>
        ///  Cal File Item: MB IF Low Band Nominal Path System Gain
        /// </summary>
        private CalFileDoubleItem m_MBIF_LowBandNominalPathSystemGain;
        /// <summary>
        ///  Cal File Item: WB IF Low Band Nominal Path System Gain
        /// </summary>
        private CalFileDoubleItem m_WBIF_LowBandNominalPathSystemGain;
        /// <summary>
        ///  Cal File Item: Dual WBIF Low Band Nominal Path System Gain
        /// </summary>
        private CalFileDoubleItem m_DualWBIF_LowBandNominalPathSystemGain;

        /// <summary>
        ///  IF type
        /// </summary>
        protected IFTypes m_IFType = IFTypes.Narrow;

        /// <summary>
        ///  IF input type
        /// </summary>
        protected IFMuxInput m_IFInputType = IFMuxInput.Normal;

        /// <summary>
        ///  Store the desired IF output type
        /// </summary>
        protected IFMuxOutput m_IFOutputType = IFMuxOutput.NormalNominalIF;

        /// <summary>
        ///   Current IF out mux type
        /// </summary>
        protected AuxIFOutType m_AuxIFOutType = AuxIFOutType.Normal;

        /// <summary>
        /// External mixer bias
        /// </summary>
        private double m_ExtMixBias;

        /// <summary>
        ///  Aux IF Attenuator active flag
        /// </summary>
        private bool m_AuxIFAttenActive;

        /// <summary>
        ///  m_isdualWBIF flag
        /// </summary>
        private bool m_isDualWBIF;

        #endregion

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the IFMuxSignalRoute class.
        /// </summary>
        public IFMuxSignalRoute()
        {
            SIZEOFCALTABLE = 5;
            PhysicsTrace.Trace(TraceEventType.Information, "Constructing IFMuxSignalRoute object");
            //
            // Set up some state/mirror variables so we know what we are dealing with when
            //  setting physical hardware.
            //
            m_IFType = IFTypes.Narrow;

            m_IFInputType = IFMuxInput.Normal;

            m_IFOutputType = IFMuxOutput.NormalNominalIF;

            m_AuxIFOutType = AuxIFOutType.Normal;

            m_ArbAuxIFOutFreq = 70.0e6f;
            m_ExtMixBias = 0.0f;
            m_isDualWBIF = false;

            // Create holding members for the IF out table and IFMux out table 
            m_IFMuxAuxIFOutAttenValues = new double[SIZEOFCALTABLE];

            m_IFMuxAuxIFOutAttenDefaultsValues = new double[6];

            m_ExtMixIFMuxAuxIFOutAttenuator = new double[2];

            m_hardwareStatistics = null;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Setting the IF input mux, Output mux and Aux IF output mux.
        /// </summary>
        public IFMuxInput IFInputMux
        {
            get { return m_IFInputType; }

            set
            {
                m_IFMuxInputSel.CurrentMuxValue = (int)value;
                m_IFInputType = value;
            }
        }

        /// <summary>
        /// Setting the IF Mux output type.
        /// </summary>
        public IFMuxOutput IFOutputMux
        {
            get { return m_IFOutputType; }
            set
            {
                // The hardware is written only on change, so a mux altered behind this object's
                // back is not rewritten by setting the same value again.
                if (m_IFOutputType != value)
                {
                    m_IFMuxOutputSel.CurrentMuxValue = (int)value;
                    m_IFOutputType = value;
                }
               
            }
        }

        /// <summary>
        /// Setting the Aux IF output mux.
        /// </summary>
        public AuxIFOutType AuxIFOutputMux
        {
            get { return m_AuxIFOutType; }

            set
            {
                // Writes and relay statistics happen only on a real change, so repeated
                // assignments do not inflate the relay counts.
                if (m_AuxIFOutType != value)
                {
                    m_IFMuxAuxIFOutSel.CurrentMuxValue = (int)value;
                    // The arbitrary IF VCO bias is closed only for the Minimum output; every other
                    // aux output leaves it open.
                    if (value != AuxIFOutType.Minimum)
                    {
                        m_IFMuxArbIFVcoBiasEn.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                    }
                    else
                    {
                        m_IFMuxArbIFVcoBiasEn.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                    }

                    // This must run before the cached type is updated, because it compares the old
                    // type with the new one to decide which relays toggled.
                    tracRelayChange(value);
                    m_AuxIFOutType = value;
                }

            }
        }

        /// <summary>
        /// Setting the arbitrary LO auxiliary IF output frequency.
        /// </summary>
        public double ArbAuxIFOutFreq
        {
            get { return m_ArbAuxIFOutFreq; }

            set
            {
                double offset;
                // Each IF type offsets the arbitrary VCO differently, so IFType must be set before
                // this property is assigned or the wrong offset is used.
                switch (m_IFType)
                {
                    case IFTypes.SecondWide:
                    case IFTypes.DualWide_Low:
                        offset = 300.0e6;
                        break;
                    case IFTypes.Medium:
                        offset = 250.0e6;
                        break;
                    default:
                        offset = 322.5e6;
                        break;
                }

                // The sum is truncated toward zero to whole hertz, so a negative request larger
                // than the offset wraps to a large unsigned value and is then clamped to the
                // maximum, not the minimum.
                uint target_freq = (uint)(offset + value);
                uint INC_FREQ = 500000; // Hz
                uint MIN_ARB_FREQ = 150000000;
                uint MAX_ARB_FREQ = 450000000;

                // The VCO is limited to 150 to 450 MHz; out-of-range targets are pinned to the
                // nearest edge rather than rejected.
                if (target_freq > MAX_ARB_FREQ)
                {
                    m_IFMuxArbIFVcoFreq.Set(MAX_ARB_FREQ / INC_FREQ, false);
                }
                else if (target_freq < MIN_ARB_FREQ)
                {
                    m_IFMuxArbIFVcoFreq.Set(MIN_ARB_FREQ / INC_FREQ, false);
                }
                else
                {
                    m_IFMuxArbIFVcoFreq.Set(target_freq / INC_FREQ, false);
                }

                // The latch is read back so the cached frequency reflects what the hardware holds
                // after the 500 kHz quantisation and clamping, not the caller's request.
                m_IFMuxArbIFVcoFreq.Get(ref target_freq);

                // Worked example: Narrow IF with a 70 MHz request gives 392.5 MHz, 785 steps, so
                // reads back 392.5 MHz and caches 70 MHz; a 70.3 MHz request truncates to 785
                // steps and caches 70 MHz.
                m_ArbAuxIFOutFreq = target_freq * INC_FREQ - offset;
            }
        }

        /// <summary>
        /// Setting the IF type.
        /// </summary>
        public IFTypes IFType
        {
            get
            {
                return m_IFType;
            }

            set
            {
                m_IFType = value;
            }
        }

        /// <summary>
        /// Setting the auxiliary IF output attenuator.
        /// </summary>
        public double AuxIFOutAtten
        {
            get { return m_AuxIFOutAttenCurrent; }

            set
            {
                double target;
                double min_value = m_IFMuxIFOutAtten.MinValueInDB;

                // Protect against requesting negative values in attenuation
                if (value < min_value)
                {
                    target = min_value;
                }
                else
                {
                    // Only deal with whole dB values
                    target = Math.Floor(value);
                }

                m_IFMuxIFOutAtten.CurrentValueInDB = target;
                m_AuxIFOutAttenCurrent = target;

                // Calculate the error in the attenuation actually applied
                m_AuxIFOutAttenErr = value - target;

                // If the request was less than minimum capability, invert the error
                //  sign. The caller, DSP, needs the value relative to the request.
                if (value < min_value)
                {
                    // Example: with a 0 dB minimum and a -3 dB request, the raw error is -3 and is
                    // reported as +3.
                    m_AuxIFOutAttenErr *= -1.0;
                }
            }
        }

        /// <summary>
        /// Setting the IF mux RF burst trigger output.
        /// </summary>
        public IFMuxRFBurstTrigOut IFMuxRFBurstTrigOut
        {
            get { return (IFMuxRFBurstTrigOut)m_IFMuxRFBurstTrigOutSel.CurrentMuxValue; }

            set { m_IFMuxRFBurstTrigOutSel.CurrentMuxValue = (int)value; }
        }

        /// <summary>
        /// Setting the IF mux ext mixer bias.
        /// </summary>
        public double IFMuxExtMixBias
        {
            get { return m_ExtMixBias; }
            set
            {
                int value_I;
                double maxValue = 20.0;
                double stepsize = maxValue / m_IFMuxExtMixBiasDac.MaxDacValue;
                
                // The requested value is cached unclamped, so the getter can report a bias the DAC
                // never reached.
                m_ExtMixBias = value;
                // The DAC spans -10 V to +10 V across its full code range, so 0 V maps to mid
                // scale; with a 4095 maximum, 0 V gives code 2048, the same value Init writes.
                value_I = (int)((m_ExtMixBias + maxValue/2) / stepsize + 0.5f);
               
                // Clamping keeps bias requests beyond the DAC range at full scale instead of
                // wrapping the code.
                if (value_I > m_IFMuxExtMixBiasDac.MaxDacValue)
                {
                    value_I = m_IFMuxExtMixBiasDac.MaxDacValue;
                }

                if (value_I < m_IFMuxExtMixBiasDac.MinDacValue)
                {
                    value_I = m_IFMuxExtMixBiasDac.MinDacValue;
                }

                m_IFMuxExtMixBiasDac.CurrentDacValue = value_I;
            }
        }

        /// <summary>
        /// Setting the IF mux rf burst trig level.
        /// </summary>
        public int IFMuxRFBurstTrigLevel
        {
            get { return m_IFMuxRFBurstTrigLevelDac.CurrentDacValue; }

            set { m_IFMuxRFBurstTrigLevelDac.CurrentDacValue = value; }
        }

        /// <summary>
        /// Setting the Aux IF Attenuator active flag.
        /// </summary>
        public bool AuxIFAttenuatorActive
        {
            set { m_AuxIFAttenActive = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Binding method.
        /// </summary>
        /// <param name="hwMgr">pass HW manager</param>
        public override void Bind(HardwareManager hwMgr)
        {
            m_hardwareStatistics = hwMgr.GetHardware("HardwareStatistics") as HardwareStatistics;
            // Fetch the valid hardware from the hardware factory
            m_IFMuxArbIFVcoFreq.Bind(hwMgr);

            m_IFMuxInputSel = hwMgr.GetHardware("IFMuxInputSel") as BasicMux;

            m_IFMuxOutputSel = hwMgr.GetHardware("IFMuxOutputSel") as BasicMux;

            m_IFMuxExtMixBiasDac = hwMgr.GetHardware("IFMuxExtMixBiasDac") as Dac12Bit;

            m_IFMuxIFOutAtten = hwMgr.GetHardware("IFMuxIFOutAtten") as Gain;

            m_IFMuxAuxIFOutSel = hwMgr.GetHardware("IFMuxAuxIFOutSel") as BasicMux;

            m_IFMuxLogAmpFilterSel = hwMgr.GetHardware("IFMuxLogAmpFilterSel") as BasicSwitch;

            m_IFMuxArbIFVcoBiasEn = hwMgr.GetHardware("IFMuxArbIFVcoBiasEn") as BasicSwitch;

            m_IFMuxRFBurstTrigLevelDac = hwMgr.GetHardware("IFMuxRFBurstTrigLevelDac") as Dac12Bit;

            m_IFMuxRFBurstTrigOutSel = hwMgr.GetHardware("IFMuxRFBurstTrigOutSel") as BasicMux;

            m_SaFecDiag = hwMgr.GetHardware("SAFecDiagnostics") as SAFecDiagnostics;

            m_GainCompensator = hwMgr.GetHardware("GainCompensator") as GainCompensator;

            m_FreqRespCompensator = hwMgr.GetHardware("FrequencyResponseCompensator") as FreqRespCompensator;

            m_moMuxSignalRoute = hwMgr.GetHardware("MoMuxSignalRoute") as MoMuxSignalRoute;

            m_hardwareStatistics = hwMgr.GetHardware("HardwareStatistics") as HardwareStatistics;

            m_HwCapabilities = hwMgr.GetHardware("HWCapabilitiesContainer") as HWCapabilitiesContainer;

            // Fetch the signle valued calibration items
            m_NBIF_LowBandNominalPathSystemGain = AlignDataFactory.Instance.CalFileDoubleItemFactory("LowBandNominalPathSystemGain", (int)IFTypes.Narrow, false);

            m_MBIF_LowBandNominalPathSystemGain = AlignDataFactory.Instance.CalFileDoubleItemFactory("LowBandNominalPathSystemGain", 2, false);

            m_WBIF_LowBandNominalPathSystemGain = AlignDataFactory.Instance.CalFileDoubleItemFactory("LowBandNominalPathSystemGain", 3, false);

            m_DualWBIF_LowBandNominalPathSystemGain = AlignDataFactory.Instance.CalFileDoubleItemFactory("LowBandNominalPathSystemGain", 4, false);

            m_NBIF_HighBandNominalPathSystemGain = AlignDataFactory.Instance.CalFileDoubleItemFactory("HighBandNominalPathSystemGain", (int)IFTypes.Narrow, false);

            m_MBIF_HighBandNominalPathSystemGain = AlignDataFactory.Instance.CalFileDoubleItemFactory("HighBandNominalPathAlignedSystemGain", (int)IFTypes.Narrow, false);

            m_WBIF_HighBandNominalPathSystemGain = AlignDataFactory.Instance.CalFileDoubleItemFactory("HighBandNominalPathAlignedSystemGain", (int)IFTypes.SecondWide, false);

            // fetch the multi valued cal items
            var iFMuxAuxIFOutAttenuatorTable =
            AlignDataFactory.Instance.GetCalFile("IFMuxAuxIFOutAttenuator") as BasicCalFile;

            if (iFMuxAuxIFOutAttenuatorTable != null)
            {
                iFMuxAuxIFOutAttenuatorTable.ItemChanged += IFMuxAuxIFOutAttenuatorRowChanged;
            }

            iFMuxAuxIFOutAttenuatorTable = AlignDataFactory.Instance.GetCalFile("IFMuxAuxIFOutAttenuatorDefaults") as BasicCalFile;
            if (iFMuxAuxIFOutAttenuatorTable != null)
            {
                iFMuxAuxIFOutAttenuatorTable.ItemChanged += IFMuxAuxIFOutAttenuatorDefaultsRowChanged;
            }

            iFMuxAuxIFOutAttenuatorTable = AlignDataFactory.Instance.GetCalFile("ExtMixIFMuxAuxIFOutAttenuator") as BasicCalFile;
            if (iFMuxAuxIFOutAttenuatorTable != null)
            {
                iFMuxAuxIFOutAttenuatorTable.ItemChanged += ExtMixIFMuxAuxIFOutAttenuatorRowChanged;
            }
        }

        /// <summary>
        /// Initialize IFMux signal route to the preset state.
        /// </summary>
        public override void Init()
        {

            // set the IFMux ArbLO to 785 per .79 spec test
            m_IFMuxArbIFVcoFreq.Set(785, false);
            m_IFMuxOutputSel.CurrentMuxValue = (int)IFMuxOutput.NormalNominalIF;
            m_IFOutputType = IFMuxOutput.NormalNominalIF;

            // set the IFMux Input to 1st & 2nd LOs
            m_IFMuxInputSel.CurrentMuxValue = (int)IFMuxInput.Normal;

            // set according to 8560 Codeset
            m_IFMuxIFOutAtten.CurrentValueInDB = m_ifmux_opt_ref_atten_dB;

            // Open the Log Amp Filter and direct the RFBurst Trig to IF
            m_IFMuxLogAmpFilterSel.SwitchPosition = BasicSwitch.PositionEnum.Opened;
            m_IFMuxRFBurstTrigOutSel.CurrentMuxValue = (int)IFMuxRFBurstTrigOut.IF;

            // set Fine bias control logic level to mid range
            m_IFMuxExtMixBiasDac.CurrentDacValue = 2048;

            // set the level of the IF out mux RF burst trigger to max
            m_IFMuxRFBurstTrigLevelDac.CurrentDacValue = 4095;

            // set the Arbitrary IF VCO bias to off
            m_IFMuxArbIFVcoBiasEn.SwitchPosition = BasicSwitch.PositionEnum.Opened;

            // set the Auxiliary IF output to the normal state
            m_IFMuxAuxIFOutSel.CurrentMuxValue = (int)AuxIFOutType.Normal;
            m_AuxIFOutType = AuxIFOutType.Normal;

            // Init reports the aux IF output as present whenever this route is initialised.
            m_HwCapabilities.AuxIFOutPresent = true;
        }

        /// <summary>
        /// Clear ADC FEC reads. To be called from speific analyzer code after initial setup to read private ADC channel 7.
        /// </summary>
        public void ClearAdcRead()
        {
            if (m_SaFecDiag is SAFecDiagnosticsRev3)
            {
                (m_SaFecDiag as SAFecDiagnosticsRev3).DiagADCChannel7Read();
            }
        }

        /// <summary>
        /// Setting the IF mux spectrum , first LO mux and second LO mux based on config.
        /// </summary>
        /// <param name="feConfig">FE signal route config.</param>
        public void SetupIFMuxRoute(FESignalRouteConfig feConfig)
        {
            // The +322.5 MHz image side forces the alternate input regardless of the configured IF
            // input.
            if (feConfig.ImageShiftType == ImageShiftFrequency.Plus3225MHzSide)
                IFInputMux = IFMuxInput.AltIn;
            else
                IFInputMux = feConfig.IFMuxInput;

            IFMuxExtMixBias = feConfig.ExternalMixerSetup.MixerBias;
            // The IF type is stored before ArbAuxIFOutFreq is assigned at the end, since that
            // setter chooses its offset from it.
            m_IFType = feConfig.IFType;
            switch (m_IFType)
            {
                case IFTypes.Medium:
                case IFTypes.SecondWide:
                case IFTypes.DualWide_Low:
                    IFOutputMux = IFMuxOutput.AlternateWBIF;
                    break;

                case IFTypes.AlternateNarrow:
                    IFOutputMux = IFMuxOutput.Minimum;
                    break;
                case IFTypes.Narrow:
                default:
                    IFOutputMux = IFMuxOutput.NormalNominalIF;
                    break;
            }

            if (feConfig.IFPathSelection == null)
            {
                m_IFMuxLogAmpFilterSel.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                m_ifmux_opt_ref_atten_dB = m_IFMuxAuxIFOutAttenValues[(int)IFTypes.Narrow];
                m_isDualWBIF = false;
            }
            else  // use if path selection freqency to determine WB IF
            {
                // Exact floating-point equality is used, so the first IF must match one of the two
                // wideband constants exactly to select the wideband attenuator entry and close the
                // log amp filter.
                if (feConfig.IFPathSelection.FirstIFFrequency == WB_IF_255 || (feConfig.IFPathSelection.FirstIFFrequency == DOUBLE_WB_IF_255) )
                {
                    m_IFMuxLogAmpFilterSel.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                    // Table entry 4 holds the wideband reference attenuation; the other paths use
                    // the Narrow entry.
                    m_ifmux_opt_ref_atten_dB = m_IFMuxAuxIFOutAttenValues[4];
                    if (feConfig.IFPathSelection.FirstIFFrequency == DOUBLE_WB_IF_255)
                    {
                        m_isDualWBIF = true;
                    }
                    else
                    {
                        m_isDualWBIF = false;
                    }
                }
                else
                {
                    m_IFMuxLogAmpFilterSel.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                    m_ifmux_opt_ref_atten_dB = m_IFMuxAuxIFOutAttenValues[(int)IFTypes.Narrow];
                    m_isDualWBIF = false;
                }
            }
            // The aux output and arbitrary frequency are applied last so they see the IF type and
            // reference attenuation chosen above.
            AuxIFOutputMux = feConfig.AuxIFOutType;
            ArbAuxIFOutFreq = feConfig.ArbIFOutFreq;
        }

        /// <summary>
        /// Setting the IF and Aux IF.
        /// </summary>
        /// <param name="segmentInfo">refer sweep segment</param>
        public void SetupSweep(SweepSegmentInfo segmentInfo)
        {
            if ( 
                (segmentInfo.ImageShiftType == ImageShiftFrequency.Plus3225MHzSide) ||
                (segmentInfo.SoftwarePreselectionState == SoftwarePreselectionType.Alternate3225Segment)||
                (segmentInfo.ImageShiftType == ImageShiftFrequency.Minus3225MHzSide)||
                (segmentInfo.SoftwarePreselectionState == SoftwarePreselectionType.Alternate99225Segment)
            )
            {
                // When a MoMux route is bound, image-shifted segments keep the normal input;
                // without one they use the alternate input.
                if (m_moMuxSignalRoute != null)
                    IFInputMux = IFMuxInput.Normal;
                else
                    IFInputMux = IFMuxInput.AltIn;
            }
            else
            {
                if (ExternalMixLo.IsExtMixBand(segmentInfo.MixFreqBandRoute))
                {
                    IFInputMux = IFMuxInput.AltIn;
                }
                else if (segmentInfo.MixFreqBandRoute == MixFreqBandRouteSelectEnum.DirectConversionBand)
                {
                    IFInputMux = IFMuxInput.DirectIn;
                }
                else
                {
                    IFInputMux = IFMuxInput.Normal;
                }
            }

            // Specifying IF type
            double minLoss;
            double tempComp;
            double systemGain = 0.0f;
            double dGain;
            // Dual wide IF (high) with log output: no attenuation
            if ((m_IFType == IFTypes.DualWide_High) && (m_AuxIFOutType == AuxIFOutType.LOG))
            {
                AuxIFOutAtten = 0.0;
                return;
            }

            //IF path type or the type of signal is esa bypass mode set atten to chosen opt atten level             
            // m_AuxIFAttenActive tells whether the SA bandwidth is wide BW. 
            // So that for wide bw, the preamp's opt level atten is used (54db or 60 db) and for narrow bw, opt atten level is adjusted accordinly as normal            
           
            if (m_FreqRespCompensator.FlatnessCorrections == false || 
                    ( (m_AuxIFAttenActive == false) &&  !ExternalMixLo.IsExtMixBand(segmentInfo.MixFreqBandRoute)
                    ) )
            {               
                AuxIFOutAtten = m_ifmux_opt_ref_atten_dB;
            }
            else
            {
                if (ExternalMixLo.IsExtMixBand(segmentInfo.MixFreqBandRoute))
                {
                    // The external mixer value is truncated to whole dB before assignment.
                    AuxIFOutAtten = (int)m_ExtMixIFMuxAuxIFOutAttenuator[(int)IFTypes.Narrow];
                }
                else
                {
                    // get minimum flatness loss at a given freq
                    if (segmentInfo.MinFlatnessLoss == double.MaxValue || segmentInfo.MinFlatnessLoss == double.MinValue)
                    {
                        minLoss = 0;
                    }
                    else
                    {
                        minLoss = segmentInfo.MinFlatnessLoss;
                    }

                    // get the Temp comp at a given freq
                    if (segmentInfo.FlatnessTempComp == double.MaxValue || segmentInfo.FlatnessTempComp == double.MinValue)
                    {
                        tempComp = 0;
                    }
                    else
                    {
                        tempComp = segmentInfo.FlatnessTempComp;
                    }

                    systemGain = m_GainCompensator.CurrentSystemGainInDB;
                    switch (m_IFType)
                    {
                        case IFTypes.SecondWide:
                        case IFTypes.DualWide_Low:
                            if (m_isDualWBIF)
                            {
                                dGain = m_DualWBIF_LowBandNominalPathSystemGain.Value; 
                            }
                            else
                            {
                                dGain = m_WBIF_LowBandNominalPathSystemGain.Value;
                            }
                            break;
                        case IFTypes.Medium:
                            dGain = m_MBIF_LowBandNominalPathSystemGain.Value;
                            break;
                        case IFTypes.Narrow:
                        default:
                            dGain = m_NBIF_LowBandNominalPathSystemGain.Value;
                            break;
                    }

                    // The result is the calibrated nominal gain minus the current system gain, so
                    // a system running below nominal raises this term and lowers the attenuation.
                    systemGain = dGain - systemGain;

                    // Example: 54 dB reference, 3 dB loss, 1 dB temperature compensation and 2 dB
                    // excess gain give 48 dB, before flooring in the setter.
                    AuxIFOutAtten = m_ifmux_opt_ref_atten_dB - (minLoss + tempComp) - systemGain;
                }
            }
        }

        /// <summary>
        /// Setting the Aux IF out atten value to the optimate value.
        /// </summary>
        public void SetAuxIFOutAttenToRefValue()
        {
            AuxIFOutAtten = m_ifmux_opt_ref_atten_dB;
        }

        /// <summary>
        /// Getting the Aux IF out atten optimum value in dB.
        /// </summary>
        /// <returns>value</returns>
        public double GetAuxIFOutAttenRefValue()
        {
            return m_ifmux_opt_ref_atten_dB;
        }

        /// <summary>
        /// Getting the aux IF out atten error value.
        /// </summary>
        /// <returns>value</returns>
        public double GetAuxIFOutAttenErr()
        {
            return(m_AuxIFOutAttenErr);
        }

        /// <summary>
        /// Aux IF out attenuator reference .
        /// </summary>
        /// 
        public void IFMuxAuxIFOutAttenAlign()
        {
            int target = (int)m_IFMuxAuxIFOutAttenDefaultsValues[(int)IFTypes.Narrow];
            double target_voltage_mV = m_IFMuxAuxIFOutAttenDefaultsValues[2];
            double step_size = m_IFMuxAuxIFOutAttenDefaultsValues[3];

            int max = (int)m_IFMuxIFOutAtten.MaxValueInDB;
            int min = (int)m_IFMuxIFOutAtten.MinValueInDB;

            int top_max = max;
            int bottom_min = min;

            double higher_value = -9999.0;
            double lower_value = -9999.0;
            int higher_atten_val = -9999;
            int lower_atten_val = -9999;

            // The detected aux output and the log trigger route are selected first so the log
            // video voltage reflects the attenuator while it is stepped.
            AuxIFOutputMux = AuxIFOutType.Detected;
            IFMuxRFBurstTrigOut = IFMuxRFBurstTrigOut.Log;

            // Set the attenuation to the default and then scan the attenuator to determine attenuation setting
            AuxIFOutAtten = target;
            double val = m_SaFecDiag.FecLogVideoVolts;
            // This is a binary search over whole-dB settings: readings above the target push the
            // attenuation up, others push it down, and the last setting on each side is
            // remembered.
            while (max >= min)
            {

                // Rounding the midpoint up keeps the search converging, for example min 0 and max
                // 31 test 16 first.
                target = (int)((max + min) / 2.0 + 0.5);
                AuxIFOutAtten = target;
                val = m_SaFecDiag.FecLogVideoVolts;

                if (val > target_voltage_mV)
                {
                    min = target + 1;
                    higher_value = val;
                    higher_atten_val = target;
                }
                else
                {
                    max = target - 1;
                    lower_value = val;
                    lower_atten_val = target;
                }
            }

            double optimalValue;

            // If the search ran off either end, the reference is pinned to that end and no
            // interpolation is done.
            if (min >= top_max)
            {
                optimalValue = top_max;           // Can't do any better

                PhysicsTrace.Trace(TraceEventType.Information, "WARNING: IFMuxAuxIFOutAtten alignment, result out of range, attenuator set to maximum! ");
            }
            else if (max <= bottom_min)
            {
                optimalValue = bottom_min;	    // Can't do any better

                PhysicsTrace.Trace(TraceEventType.Information, "WARNING: IFMuxAuxIFOutAtten alignment, result out of range, attenuator set to minimum! ");
            }
            else
            {
                // Equal readings would divide by zero in the interpolation, so the upper reading
                // is offset by half the configured step.
                if (higher_value == lower_value)
                {
                    // just assume 1dB equiv = atten step, say 100counts.. 
                    // Should tend towards lower value to improve power range
                    higher_value += step_size / 2.0;            // Use mid range to jack it a little
                    PhysicsTrace.Trace(TraceEventType.Information, "Error: IFMuxAuxIFOutAtten alignment, a 1dB step change produced identical voltage readings at the Log Video Amp out! ");
                }

                // Linear interpolation between the two bracketing settings; for example 20 dB at
                // 510 mV and 21 dB at 490 mV with a 500 mV target give 20.5 dB.
                optimalValue = higher_atten_val + (target_voltage_mV - higher_value) *
                    ((lower_atten_val - higher_atten_val) / (lower_value - higher_value));

            }

            // The fractional result becomes the stored reference, but the setter below floors it
            // to whole dB on the hardware.
            m_ifmux_opt_ref_atten_dB = optimalValue;

            AuxIFOutAtten = optimalValue;


        }

        /// <summary>
        /// Send message.
        /// </summary>
        /// <param name="arg">AuxIFOutput args.</param>
        private void tracRelayChange(AuxIFOutType arg)
        {
            // The switch uses the current type and the argument is the new one, so this must run
            // before the cached type is updated.
            switch (m_AuxIFOutType)
            {
                case AuxIFOutType.Normal:
                    if (arg == AuxIFOutType.LOG || arg == AuxIFOutType.Minimum)
                    {
                        m_hardwareStatistics.IncrementAuxIFOutRelayIF();
                        m_SaFecDiag.IncrementAuxIFOutRelayIF();
                    }
                    else
                    {
                        m_hardwareStatistics.IncrementAuxIFOutRelayLogVideo();
                        m_SaFecDiag.IncrementAuxIFOutRelayLogVideo();
                    }

                    break;

                case AuxIFOutType.LOG:
                case AuxIFOutType.Minimum:
                    if (arg == AuxIFOutType.Normal)
                    {
                        m_hardwareStatistics.IncrementAuxIFOutRelayIF();
                        m_SaFecDiag.IncrementAuxIFOutRelayIF();
                    }
                    else if (arg == AuxIFOutType.Detected)
                    {
                        m_hardwareStatistics.IncrementAuxIFOutRelayIF();
                        m_hardwareStatistics.IncrementAuxIFOutRelayLogVideo();
                        m_SaFecDiag.IncrementAuxIFOutRelayIF();
                        m_SaFecDiag.IncrementAuxIFOutRelayLogVideo();
                    }

                    break;

                case AuxIFOutType.Detected:
                    if (arg == AuxIFOutType.Normal)
                    {
                        m_hardwareStatistics.IncrementAuxIFOutRelayLogVideo();
                        m_SaFecDiag.IncrementAuxIFOutRelayLogVideo();
                    }
                    else
                    {
                        m_hardwareStatistics.IncrementAuxIFOutRelayIF();
                        m_hardwareStatistics.IncrementAuxIFOutRelayLogVideo();
                        m_SaFecDiag.IncrementAuxIFOutRelayIF();
                        m_SaFecDiag.IncrementAuxIFOutRelayLogVideo();
                    }

                    break;
            }
        }

        /// <summary>
        /// Update the table when the changed event register.
        /// </summary>
        /// <param name="sender">Tells who sets the equiment.</param>
        /// <param name="e">Calfile arg.</param>
        private void IFMuxAuxIFOutAttenuatorRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int idx = e.Index;
            // Index 0 is never accepted, so entry 0 in each table stays at its default of zero.
            if (idx > 0 && idx < m_IFMuxAuxIFOutAttenValues.Length)
            {
                double data = (double)e.Value;
                m_IFMuxAuxIFOutAttenValues[idx] = data;

                // Preseve optimized level if already optimisied
                if (idx == (int)IFTypes.Narrow)
                {
                    m_ifmux_opt_ref_atten_dB = data;
                }
            }
        }

        /// <summary>
        /// Update the table when the Default row changed event register.
        /// </summary>
        /// <param name="sender">Tells who sets the equiment.</param>
        /// <param name="e">Calfile arg.</param>
        private void IFMuxAuxIFOutAttenuatorDefaultsRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int idx = e.Index;
            if (idx > 0 && idx < m_IFMuxAuxIFOutAttenDefaultsValues.Length)
            {
                double data = (double)e.Value;
                m_IFMuxAuxIFOutAttenDefaultsValues[idx] = data;
            }
        }

        /// <summary>
        /// Update the table when the externam table changed event register.
        /// </summary>
        /// <param name="sender">Tells who sets the equiment.</param>
        /// <param name="e">Calfile arg.</param>
        private void ExtMixIFMuxAuxIFOutAttenuatorRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int idx = e.Index;
            if (idx > 0 && idx < m_ExtMixIFMuxAuxIFOutAttenuator.Length)
            {
                double data = (double)e.Value;
                m_ExtMixIFMuxAuxIFOutAttenuator[idx] = data;
            }
        }
        #endregion
    }

}
