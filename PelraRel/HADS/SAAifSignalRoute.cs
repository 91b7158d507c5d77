/*
 * Drives the analog IF path: it picks the IF filter, prefilter and anti-alias filter, routes the
 * input and cal signal, sets step and variable gain, and keeps the calibration values these need.
 * Bind looks up the hardware parts and subscribes to cal file row events, and the row handlers
 * fill the tuning, threshold, delay and gain DAC fields that the setters later push to hardware.
 * SetupIFSignalPath turns a requested IF configuration into component selections. Each component
 * setter writes its switch or latch, then rederives the named route and reloads the variable gain
 * DAC. Setters skip unchanged values unless the inherited Sync flag is set, which Init uses to
 * force a known state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.IQPairs;
using HADS.SigAcq;

namespace HADS
{ 
    /// <summary>
    /// Aif Signal Route - controls all things associated with the IF path
    /// </summary>
    public class SAAifSignalRoute : AifSignalRoute
    {
        private const double TORONADO_REFERENCE_IFBW_IN_HZ = 30000; 

        // NarrowIFBWThresholdInHz - IF BW above which the wide IF path is used
        private const double sm_NarrowIFBWThresholdInHz = 10000000; //10MHz

        // WideIFBWInHz - Widest IF Bandwidth available on DPIII
        private const double sm_WideIFBWInHz = 25000000;             //25MHz

        /// <summary>
        /// The two delay row handlers first reject rows outside these bounds, then choose the field
        /// by the literal row numbers 1, 2 and 3. Changing a bound here therefore narrows or widens
        /// which rows are accepted, but does not move which row feeds which delay.
        /// </summary>
        private const int sm_startAIFPathDelayIndex = 1; // StartAIFPathDelay Row 1 in commom\cal\AnalogIfPathDelays.cal
        private const int sm_stopAIFPathDelayIndex = 3; // StopAIFPathDelay Row 3 in commom\cal\AnalogIfPathDelays.cal
        private const int sm_startAIFRFBurstPathDelayIndex = 1; // StartAIFPathDelay Row 1 in commom\cal\AnalogIfPathRFBurstTriggerDelays.cal
        private const int sm_stopAIFRFBurstPathDelayIndex = 3; // StopAIFPathDelay Row 3 in commom\cal\AnalogIfPathRFBurstTriggerDelays.cal

        // Common AIF signal route storage

        public Latch IFFilterLatch;
        /// <summary>
        /// Public hardware handles that Bind fills through HardwareManager lookups. Each stays null
        /// when the part is absent or has a different type, and every setter that uses one checks
        /// it for null first, so a missing part turns that setter into a field update only.
        /// </summary>
        public BasicSwitch m_AntiAliasingFilterSwitch;
        public Gain m_AifVarAtten;
        public Gain m_AifStepGain;
        public AlignmentSequenceGenerator m_SequenceGenerator;

        /// <summary>
        /// Last requested selections. The setters compare against these to skip repeated hardware
        /// writes. Within this class m_AifSignalRoute is only ever assigned by
        /// SetAifSignalRouteState, which derives it from the IF filter, prefilter and anti-alias
        /// filter rather than storing a request.
        /// </summary>
        public AifSignalRouteEnums.IFInputRouteSelectEnum m_IFInputRoute;
        public AifSignalRouteEnums.AntiAliasFilterSelectEnum m_AntiAliasFilter;
        public AifSignalRouteEnums.IFFilterSelectEnum m_IFFilter;
        public AifSignalRouteEnums.AifSignalRouteSelectEnum m_AifSignalRoute;

        /// <summary>
        /// Each array holds every declared value of its enum and is filled once by the constructor.
        /// The matching Options properties return these same array objects, so a caller that writes
        /// into one changes what every later caller sees.
        /// </summary>
        public AifSignalRouteEnums.IFInputRouteSelectEnum[] m_ArrIFInputRouteSelect;
        public AifSignalRouteEnums.IFCalSignalLevelSelectEnum[] m_ArrIFCalSignalLevel;
        public AifSignalRouteEnums.AntiAliasFilterSelectEnum[] m_ArrAntiAliasFilter;
        public AifSignalRouteEnums.IFFilterSelectEnum[] m_ArrIFFilter;
        public AifSignalRouteEnums.PrefilterSelectEnum[] m_ArrPrefilter;
        public AifSignalRouteEnums.AifSignalRouteSelectEnum[] m_ArrAifSignalRoute;
        public AifSignalRouteEnums.StepGainSelectEnum[] m_ArrStepGain;

        // The Variable Gain DAC
        protected Gain m_AifVarGain;

        // Maps IFFilter,Prefilter,AntiAliasFilter to the VariableGainDAc setting with High Dither
        protected Dictionary<int, int> m_DitherHighVariableGainDacMap;

        // Maps IFFilter,Prefilter,AntiAliasFilter to the VariableGainDAc setting with Low Dither
        protected Dictionary<int, int> m_DitherLowVariableGainDacMap;

        // Maps IFFilter,Prefilter,AntiAliasFilter to the VariableGainDAc setting with Auto Dither
        protected Dictionary<int, int> m_DitherAutoVariableGainDacMap;

        // Stores whether the previous IF wide state results in a different VMA register state
        protected Boolean m_ifWideMaxEnabledState;

        // Stores Parameters
        protected Double m_AifRouteSettlingTimeInMilliSecs;
        /// <summary>
        /// Latch code for the SAW filter. Together with the moderate BW and bypass codes below, it
        /// is what the IFFilter setter writes and what the IFFilter getter decodes, so the three
        /// codes must differ for the getter to tell the filters apart.
        /// </summary>
        protected Int32 m_AifSawFilterRegisterSetting;

        // Factors that modify the user's request so that the value stored on the instrument is what is requested
        protected Double m_IFGainAdjust;
        /// <summary>
        /// Copied from the request by SetupIFSignalPath on the non-FRA path only. An FRA request
        /// leaves the previous offset in place.
        /// </summary>
        protected Int32 m_IFGainOffset;

        // Store the current IF BW
        protected Double m_currentIFBWInHz;

        // Hardware register settings
        protected Int32 m_AifModerateBWFilterRegisterSetting;
        protected Int32 m_AifBypassFilterRegisterSetting;

        // m_adcDither - used to dither the ADC
        protected AdcDither m_AdcDither; 

        /// <summary>
        /// Prefilter path switches. The Prefilter setter drives them only when all of these are
        /// bound, together with the LC tune and the three crystal DACs. Otherwise it records the
        /// selection and updates the route and gain DAC without touching these switches.
        /// </summary>
        private BasicSwitch m_PrefilterSwitch;
        private BasicSwitch m_LCXTSwitch;
        private BasicSwitch m_LCWideNarrowSwitch;
        private BasicSwitch m_XTWideNarrowSwitch;
        /// <summary>
        /// IFInputRoute drives these two together with the sequence generator: both close for any
        /// cal route and both open for user input.
        /// </summary>
        private BasicSwitch m_IFCalSwitch;
        private BasicSwitch m_SignalClampSwitch;
        /// <summary>
        /// IFCalSignalLevel closes this for the low cal level and opens it for high or any other
        /// value.
        /// </summary>
        private BasicSwitch m_CalSignalLevelSwitch;
        /// <summary>
        /// Set to the wide or the narrow LC shifted state, which LCPrefilter rows 3 and 4 supply.
        /// </summary>
        private BasicSwitch m_LCShiftSwitch;
        /// <summary>
        /// Optional mux read and written by AifCalOutput, which casts between its integer position
        /// and CalOutputEnum.
        /// </summary>
        private BasicMux m_WBCalOutputMux;
        private BasicMux m_Dif40IfPathMux;

        /// <summary>
        /// Eight-bit tuning DACs for the LC and crystal prefilters. The Prefilter setter loads them
        /// from the wide or narrow cal values, and the LC and crystal row handlers reload them when
        /// the active prefilter uses them.
        /// </summary>
        private Dac8Bit m_LCTuneDac;
        private Dac8Bit m_LCFineTuneDac;// may be NULL
        private Dac8Bit m_CrystalCenterDac;
        private Dac8Bit m_CrystalPullDac;
        private Dac8Bit m_CrystalSymmetryDac;

        /// <summary>
        /// Present only on some units. When present, SetupIFSignalPath sets its input route on
        /// every call, and when the RF preselector is also absent it opens the calibrator switch of
        /// this control.
        /// </summary>
        private LimiterPrefilterControl m_LimiterPrefilterControl;
        private RFPreselector m_RFPreselector;

        /// <summary>
        /// The cal level is stored even when the level switch is missing, and
        /// WriteCurrentSetupToFile reports it from this field.
        /// </summary>
        private AifSignalRouteEnums.IFCalSignalLevelSelectEnum m_IFCalSignalLevel;
        private AifSignalRouteEnums.PrefilterSelectEnum m_Prefilter;
        /// <summary>
        /// Bandwidth of the active prefilter. It holds the measured width of the chosen LC or
        /// crystal filter, or the bypass threshold when the prefilter is bypassed. The Prefilter
        /// setter and the LC and crystal row handlers set it. A value written to
        /// PrefilterBandWidthInHz is not stored here; it only chooses the filter.
        /// </summary>
        private Double m_PrefilterBandWidthInHz;
        /// <summary>
        /// Both start Opened until LCPrefilter rows 3 and 4 arrive. A zero row value keeps Opened
        /// and any other value selects Closed.
        /// </summary>
        private BasicSwitch.PositionEnum m_wideLCShiftedState = BasicSwitch.PositionEnum.Opened;
        private BasicSwitch.PositionEnum m_narrowLCShiftedState = BasicSwitch.PositionEnum.Opened;
        /// <summary>
        /// Tuning codes from LCPrefilter rows 1, 2, 7 and 8 and XtalPrefilter rows 1 to 6. Each is
        /// truncated to int when stored, and each stays 0 until its row arrives.
        /// </summary>
        private Int32 m_wideLCTune;
        private Int32 m_wideLCFineTune;
        private Int32 m_narrowLCTune;
        private Int32 m_narrowLCFineTune;
        /// <summary>
        /// Measured filter widths from LCPrefilter rows 5 and 6 and XtalPrefilter rows 7 and 8.
        /// PreviewAIFBW returns them, and the Prefilter setter copies the one for the chosen filter
        /// into m_PrefilterBandWidthInHz.
        /// </summary>
        private Double m_wideLCMeasuredBandWidth;
        private Double m_narrowLCMeasuredBandWidth;
        private Int32 m_wideXtalTune;
        private Int32 m_narrowXtalTune;
        private Int32 m_wideXtalPull;
        private Int32 m_narrowXtalPull;
        private Int32 m_wideXtalSymmetry;
        private Int32 m_narrowXtalSymmetry;
        private Double m_wideXtalMeasuredBandWidth;
        private Double m_narrowXtalMeasuredBandWidth;
        /// <summary>
        /// Selection thresholds from AifPrefilterThreeDBMinimumWidth rows 5 down to 1.
        /// PrefilterBandWidthInHz, PreviewAIFBW and GetPrefilterBWThreshold test a bandwidth
        /// against them in the order narrow crystal, wide crystal, narrow LC, wide LC, and the
        /// first threshold the value does not exceed wins. If the rows do not rise in that order, a
        /// later and wider filter can never be chosen.
        /// </summary>
        private Double m_prefilterBypassThresholdBandWidth;
        private Double m_wideLCThresholdBandWidth;
        private Double m_narrowLCThresholdBandWidth;
        private Double m_wideXtalThresholdBandWidth;
        private Double m_narrowXtalThresholdBandWidth;
        /// <summary>
        /// Path delays from AnalogIfPathDelays and AnalogIfPathRFBurstTriggerDelays rows 1 to 3.
        /// SystemDelay and RFBurstDelay each pick one of them by the current IF filter, and each
        /// stays 0 until its row arrives.
        /// </summary>
        private Double m_narrowBandPathDelay;
        private Double m_narrowBandPathRfBurstDelay;
        private Double m_wideBandPathDelay;
        private Double m_wideBandPathRfBurstDelay;
        private Double m_sawFilterPathDelay;
        private Double m_sawFilterPathRfBurstDelay;

        /// <summary>
        /// Init uses this to turn on the 300 MHz reference output and dereferences it without a
        /// null check, so Bind must have found the part before Init runs.
        /// </summary>
        private GenovaFrequencyReference m_FreqRef;

        /// <summary>
        /// Leaves every hardware handle null and every cal-derived value at zero until Bind and the
        /// cal row events fill them. Only the option arrays, the empty gain DAC maps, the gain
        /// adjust and offset, and the three filter latch codes are set here.
        /// </summary>
        public SAAifSignalRoute()
            : base()
        {
            // Enum.GetValues returns every declared value of the enum, sorted by underlying value,
            // so each option array lists its choices in that order.
            m_ArrIFInputRouteSelect = (AifSignalRouteEnums.IFInputRouteSelectEnum[])Enum.GetValues(typeof(AifSignalRouteEnums.IFInputRouteSelectEnum));
            m_ArrIFCalSignalLevel = (AifSignalRouteEnums.IFCalSignalLevelSelectEnum[])Enum.GetValues(typeof(AifSignalRouteEnums.IFCalSignalLevelSelectEnum));
            m_ArrAntiAliasFilter = (AifSignalRouteEnums.AntiAliasFilterSelectEnum[])Enum.GetValues(typeof(AifSignalRouteEnums.AntiAliasFilterSelectEnum));
            m_ArrIFFilter = (AifSignalRouteEnums.IFFilterSelectEnum[])Enum.GetValues(typeof(AifSignalRouteEnums.IFFilterSelectEnum));
            m_ArrPrefilter = (AifSignalRouteEnums.PrefilterSelectEnum[])Enum.GetValues(typeof(AifSignalRouteEnums.PrefilterSelectEnum));
            m_ArrAifSignalRoute = (AifSignalRouteEnums.AifSignalRouteSelectEnum[])Enum.GetValues(typeof(AifSignalRouteEnums.AifSignalRouteSelectEnum));
            m_ArrStepGain = (AifSignalRouteEnums.StepGainSelectEnum[])Enum.GetValues(typeof(AifSignalRouteEnums.StepGainSelectEnum));

            // The maps start empty, so SetAifVarGainDac writes nothing until AifMainGainAdjustDac
            // rows supply a value for the current filter trio and dither mode.
            m_DitherHighVariableGainDacMap = new Dictionary<int, int>();
            m_DitherAutoVariableGainDacMap = new Dictionary<int, int>();
            m_DitherLowVariableGainDacMap = new Dictionary<int, int>();

            m_IFGainAdjust = 0.0;
            m_IFGainOffset = 0;
            // These are the codes the IFFilter setter writes to IFFilterLatch and the getter
            // matches when reading back. The three register setting properties further down can
            // replace them after construction.
            m_AifSawFilterRegisterSetting = 1;         // 01 in binary
            m_AifModerateBWFilterRegisterSetting = 2;  // 10 in binary
            m_AifBypassFilterRegisterSetting = 0;      // 00 in binary
        }

        #region Properties

        public AifSignalRouteEnums.IFCalSignalLevelSelectEnum IFCalSignalLevel
        {
            get { return m_IFCalSignalLevel; }
            set
            {
                // Sync forces a rewrite even when the value equals the stored field. Init relies
                // on this because the field may already hold the requested value while the
                // hardware does not.
                if (value != m_IFCalSignalLevel || Sync)
                {
                    if (m_CalSignalLevelSwitch != null)
                    {
                        switch (value)
                        {
                            case AifSignalRouteEnums.IFCalSignalLevelSelectEnum.IFCalSignalLow:
                                m_CalSignalLevelSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                break;
                            case AifSignalRouteEnums.IFCalSignalLevelSelectEnum.IFCalSignalHigh:
                            default:
                                m_CalSignalLevelSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                                break;
                        }
                    }
                    // The field changes even when no level switch is bound, so the getter reports
                    // the last request rather than the hardware state.
                    m_IFCalSignalLevel = value;
                }
            }
        }

        /// <summary>
        /// The available AIF Cal Signal Options in enum format
        /// </summary>
        public AifSignalRouteEnums.IFCalSignalLevelSelectEnum[] IFCalSignalLevelOptions
        {
            get { return m_ArrIFCalSignalLevel; }
        }

        /// <summary>
        /// The AIF Signal path input route
        /// </summary>
        public virtual AifSignalRouteEnums.IFInputRouteSelectEnum IFInputRoute
        {
            get { return m_IFInputRoute; }
            set
            {
                if (value != m_IFInputRoute || Sync)
                {
                    // All three parts must be bound. If any is missing, only m_IFInputRoute
                    // changes and the switches and sequence generator keep their state.
                    if (m_IFCalSwitch != null && m_SignalClampSwitch != null && m_SequenceGenerator != null)
                    {

                        // Each cal route closes the clamp and cal switches, selects its alignment
                        // sequence and then enables the generator, so the sequence type is set
                        // before the generator starts. UserInput and any unlisted value open both
                        // switches and disable the generator but leave its selected sequence as it
                        // was.
                        switch (value)
                        {
                            case AifSignalRouteEnums.IFInputRouteSelectEnum.IF22pt5MHzCWCal:
                                m_SignalClampSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                m_IFCalSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                m_SequenceGenerator.AlignmentSequence = AlignmentSequenceGenerator.AlignmentSequenceTypes.CW22pt5MHzSignal;
                                m_SequenceGenerator.EnableAlignmentSequence = true;
                                break;
                            case AifSignalRouteEnums.IFInputRouteSelectEnum.IFLCWideCombCal:
                                m_SignalClampSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                m_IFCalSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                m_SequenceGenerator.AlignmentSequence = AlignmentSequenceGenerator.AlignmentSequenceTypes.AifLCWideCombAlignmentSeq;
                                m_SequenceGenerator.EnableAlignmentSequence = true;
                                break;
                            case AifSignalRouteEnums.IFInputRouteSelectEnum.IFLCNarrowCombCal:
                                m_SignalClampSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                m_IFCalSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                m_SequenceGenerator.AlignmentSequence = AlignmentSequenceGenerator.AlignmentSequenceTypes.AifLCNarrowCombAlignmentSeq;
                                m_SequenceGenerator.EnableAlignmentSequence = true;
                                break;
                            case AifSignalRouteEnums.IFInputRouteSelectEnum.IFXtalWideCombCal:
                                m_SignalClampSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                m_IFCalSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                m_SequenceGenerator.AlignmentSequence = AlignmentSequenceGenerator.AlignmentSequenceTypes.AifXtalWideCombAlignmentSeq;
                                m_SequenceGenerator.EnableAlignmentSequence = true;
                                break;
                            case AifSignalRouteEnums.IFInputRouteSelectEnum.IFXtalNarrowCombCal:
                                m_SignalClampSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                m_IFCalSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                m_SequenceGenerator.AlignmentSequence = AlignmentSequenceGenerator.AlignmentSequenceTypes.AifXtalNarrowCombAlignmentSeq;
                                m_SequenceGenerator.EnableAlignmentSequence = true;
                                break;
                            case AifSignalRouteEnums.IFInputRouteSelectEnum.IFXtalWideSymmetryCombCal:
                                m_SignalClampSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                m_IFCalSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                m_SequenceGenerator.AlignmentSequence = AlignmentSequenceGenerator.AlignmentSequenceTypes.AifXtalWideSymmetryCombAlignmentSeq;
                                m_SequenceGenerator.EnableAlignmentSequence = true;
                                break;
                            case AifSignalRouteEnums.IFInputRouteSelectEnum.IFXtalNarrowSymmetryCombCal:
                                m_SignalClampSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                m_IFCalSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                m_SequenceGenerator.AlignmentSequence = AlignmentSequenceGenerator.AlignmentSequenceTypes.AifXtalNarrowSymmetryCombAlignmentSeq;
                                m_SequenceGenerator.EnableAlignmentSequence = true;
                                break;
                            case AifSignalRouteEnums.IFInputRouteSelectEnum.UserInput:
                            default:
                                m_SignalClampSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                                m_IFCalSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                                m_SequenceGenerator.EnableAlignmentSequence = false;
                                break;
                        }
                    }
                    m_IFInputRoute = value;
                }
            }
        }

        /// <summary>
        /// The available AIF Input options in enum format
        /// </summary>
        public AifSignalRouteEnums.IFInputRouteSelectEnum[] IFInputRouteOptions
        {
            get { return m_ArrIFInputRouteSelect; }
        }

        /// <summary>
        /// The AIF route IF filter to be used
        /// </summary>
        public virtual AifSignalRouteEnums.IFFilterSelectEnum IFFilter
        {
            get
            {
                // With ReadLatchValue set and the latch bound, the getter reads the hardware code,
                // overwrites m_IFFilter with the decoded filter and throws on a code that matches
                // none of the three settings. Otherwise it returns the last requested filter.
                // SystemDelay, RFBurstDelay, SetAifVarGainDac, SetAifSignalRouteState and the gain
                // DAC row handler read this property, so any of them can throw in that mode.
                if (ReadLatchValue && IFFilterLatch != null && IFFilterLatch.Bound)
                {
                    int value = 0;
                    IFFilterLatch.Get(ref value);
                    // Bypass is tested first, then SAW, then moderate BW. If the register
                    // properties are set so that two codes coincide, that code decodes as the
                    // first match.
                    if (value == m_AifBypassFilterRegisterSetting)
                    {
                        m_IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass;
                    }
                    else if (value == m_AifSawFilterRegisterSetting)
                    {
                        m_IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw;
                    }
                    else if (value == m_AifModerateBWFilterRegisterSetting)
                    {
                        m_IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW;
                    }
                    else
                    {
                        throw new Exception("Invalid AIF Filter setting");
                    }
                }

                return m_IFFilter;
            }
            set
            {
                if (value != m_IFFilter || Sync)
                {
                    // If the latch is not bound, the write is skipped, yet the settling time is
                    // still queued and the route and gain DAC are still refreshed. Bypass and any
                    // unlisted filter value write the bypass code.
                    if (IFFilterLatch != null && IFFilterLatch.Bound)
                    {
                        switch (value)
                        {
                            case AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW:
                                IFFilterLatch.Set(m_AifModerateBWFilterRegisterSetting, false);
                                break;
                            case AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw:
                                IFFilterLatch.Set(m_AifSawFilterRegisterSetting, false);
                                break;
                            case AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass:
                            default:
                                IFFilterLatch.Set(m_AifBypassFilterRegisterSetting, false);
                                break;
                        }
                    }

                    // Setup a settling time due to any route change.
                    HadsHardwareSettling.Instance.QueueSettlingTimemSec((uint)m_AifRouteSettlingTimeInMilliSecs);

                    // The field is stored before SetAifSignalRouteState and SetAifVarGainDac run,
                    // because both read the filter back. If they ran first, the route and the gain
                    // map key would come from the old filter.
                    m_IFFilter = value;

                    SetAifSignalRouteState();
                    SetAifVarGainDac();
                }
            }
        }

        /// <summary>
        /// The available IF filters shared by both AIF Routes in enum format
        /// </summary>
        public AifSignalRouteEnums.IFFilterSelectEnum[] IFFilterOptions
        {
            get { return m_ArrIFFilter; }
        }

        /// <summary>
        /// The AIF route Prefilter enum to be used
        /// </summary>
        public AifSignalRouteEnums.PrefilterSelectEnum Prefilter
        {
            get { return m_Prefilter; }
            set
            {
                if (value != m_Prefilter || Sync)
                {
                    // Every part in this test must be bound. The optional LC fine tune DAC is left
                    // out and is checked on its own in each case. If any listed part is missing,
                    // the hardware and m_PrefilterBandWidthInHz stay as they were, but the
                    // selection, route and gain DAC are still updated below.
                    if (m_PrefilterSwitch != null && m_LCXTSwitch != null && m_LCWideNarrowSwitch != null
                        && m_XTWideNarrowSwitch != null && m_LCShiftSwitch != null
                        && m_LCTuneDac != null && m_CrystalCenterDac != null && m_CrystalPullDac != null
                        && m_CrystalSymmetryDac != null)
                    {
                        switch (value)
                        {
                            // Switch table for the four filtered cases. PrefilterSwitch closed
                            // puts a prefilter in the path. LCXTSwitch closed selects the crystal
                            // branch and open selects the LC branch. Each WideNarrow switch is
                            // closed only for the narrow filter of its own branch.
                            case AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalNarrow:
                                m_PrefilterSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                m_LCXTSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                m_LCWideNarrowSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                                m_XTWideNarrowSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;

                                // Always attempt to recenter the Tracking Generator
                                m_LCTuneDac.CurrentDacValue = m_wideLCTune;
                                m_LCShiftSwitch.SwitchPosition = m_wideLCShiftedState;
                                // The crystal DACs receive the narrow set only in this case and
                                // the wide set in every other case. Likewise, the LC tune, fine
                                // tune and shift receive their narrow values only for
                                // PrefilterLCNarrow, so the filter not in use is always parked on
                                // its wide settings.
                                m_CrystalCenterDac.CurrentDacValue = m_narrowXtalTune;
                                m_CrystalPullDac.CurrentDacValue = m_narrowXtalPull;
                                m_CrystalSymmetryDac.CurrentDacValue = m_narrowXtalSymmetry;

                                // The active bandwidth becomes the measured width of the filter
                                // just chosen, not the bandwidth that may have been requested
                                // through PrefilterBandWidthInHz.
                                m_PrefilterBandWidthInHz = m_narrowXtalMeasuredBandWidth;
                                if (m_LCFineTuneDac != null)
                                {
                                    m_LCFineTuneDac.CurrentDacValue = m_wideLCFineTune;
                                }
                                break;
                            case AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalWide:
                                m_PrefilterSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                m_LCXTSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                m_LCWideNarrowSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                                m_XTWideNarrowSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;

                                // Always attempt to recenter the Tracking Generator
                                m_LCTuneDac.CurrentDacValue = m_wideLCTune;
                                m_LCShiftSwitch.SwitchPosition = m_wideLCShiftedState;
                                m_CrystalCenterDac.CurrentDacValue = m_wideXtalTune;
                                m_CrystalPullDac.CurrentDacValue = m_wideXtalPull;
                                m_CrystalSymmetryDac.CurrentDacValue = m_wideXtalSymmetry;

                                m_PrefilterBandWidthInHz = m_wideXtalMeasuredBandWidth;
                                if (m_LCFineTuneDac != null)
                                {
                                    m_LCFineTuneDac.CurrentDacValue = m_wideLCFineTune;
                                }
                                break;
                            case AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCNarrow:
                                m_PrefilterSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                m_LCXTSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                                m_LCWideNarrowSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                m_XTWideNarrowSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;

                                // Always attempt to recenter the Tracking Generator
                                m_LCTuneDac.CurrentDacValue = m_narrowLCTune;
                                m_LCShiftSwitch.SwitchPosition = m_narrowLCShiftedState;
                                m_CrystalCenterDac.CurrentDacValue = m_wideXtalTune;
                                m_CrystalPullDac.CurrentDacValue = m_wideXtalPull;
                                m_CrystalSymmetryDac.CurrentDacValue = m_wideXtalSymmetry;

                                m_PrefilterBandWidthInHz = m_narrowLCMeasuredBandWidth;
                                if (m_LCFineTuneDac != null)
                                {
                                    m_LCFineTuneDac.CurrentDacValue = m_narrowLCFineTune;
                                }
                                break;
                            case AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCWide:
                                m_PrefilterSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                m_LCXTSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                                m_LCWideNarrowSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                                m_XTWideNarrowSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;

                                // Always attempt to recenter the Tracking Generator
                                m_LCTuneDac.CurrentDacValue = m_wideLCTune;
                                m_LCShiftSwitch.SwitchPosition = m_wideLCShiftedState;
                                m_CrystalCenterDac.CurrentDacValue = m_wideXtalTune;
                                m_CrystalPullDac.CurrentDacValue = m_wideXtalPull;
                                m_CrystalSymmetryDac.CurrentDacValue = m_wideXtalSymmetry;

                                m_PrefilterBandWidthInHz = m_wideLCMeasuredBandWidth;
                                if (m_LCFineTuneDac != null)
                                {
                                    m_LCFineTuneDac.CurrentDacValue = m_wideLCFineTune;
                                }
                                break;
                            case AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass:
                            // Bypass and any unknown value open the prefilter switch and retune
                            // the DACs to their wide values. The other path switches keep their
                            // earlier positions.
                            default:
                                m_PrefilterSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                                // Always attempt to recenter the Tracking Generator
                                m_LCTuneDac.CurrentDacValue = m_wideLCTune;
                                m_LCShiftSwitch.SwitchPosition = m_wideLCShiftedState;
                                m_CrystalCenterDac.CurrentDacValue = m_wideXtalTune;
                                m_CrystalPullDac.CurrentDacValue = m_wideXtalPull;
                                m_CrystalSymmetryDac.CurrentDacValue = m_wideXtalSymmetry;
                                if (m_LCFineTuneDac != null)
                                {
                                    m_LCFineTuneDac.CurrentDacValue = m_wideLCFineTune;

                                }
                                // Bypass reports the bypass threshold as its bandwidth, not a
                                // measured filter width.
                                m_PrefilterBandWidthInHz = m_prefilterBypassThresholdBandWidth;
                                break;
                        }
                    }
                    // Stored before the route and gain DAC refresh, which read it back.
                    m_Prefilter = value;

                    SetAifSignalRouteState();
                    SetAifVarGainDac();
                }
            }
        }

        /// <summary>
        /// The available Prefilters shared by both AIF Routes in enum format
        /// </summary>
        public AifSignalRouteEnums.PrefilterSelectEnum[] PrefilterOptions
        {
            get { return m_ArrPrefilter; }
        }

        /// <summary>
        /// The pre-filter state where Closed = enabled, Open = bypassed. Note that this
        /// overrides any Prefilter selection the user may have requested
        /// </summary>
        public bool PrefilterState
        {
            get
            {
                bool value = false;

                // Without a prefilter switch the getter reports false and the setter does nothing.
                if (m_PrefilterSwitch != null)
                {
                    value = (m_PrefilterSwitch.SwitchPosition == BasicSwitch.PositionEnum.Closed);
                }

                return value;
            }
            set
            {
                // The setter moves only the prefilter switch. m_Prefilter,
                // m_PrefilterBandWidthInHz, the route and the gain DAC keep their values, so they
                // can disagree with the hardware until Prefilter is next set to a different value
                // or with Sync.
                if (m_PrefilterSwitch != null)
                {
                    if (value)
                    {
                        m_PrefilterSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                    }
                    else
                    {
                        m_PrefilterSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                    }
                }
            }
        }

        /// <summary>
        /// The bandwidth used to select the prefilter thresholds
        /// </summary>
        public double PrefilterBandWidthInHz
        {
            get { return m_PrefilterBandWidthInHz; }
            set
            {
                // With assumed thresholds of 5, 20, 100 and 300 kHz, a request of 50 kHz fails the
                // first two tests and selects PrefilterLCNarrow, and 400 kHz passes none and
                // selects bypass. Before any threshold row arrives all four are 0, so every
                // positive request selects bypass. The getter then returns the chosen filter's
                // measured width, not this request.
                if (value <= m_narrowXtalThresholdBandWidth)
                {
                    Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalNarrow;
                }
                else if (value <= m_wideXtalThresholdBandWidth)
                {
                    Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalWide;
                }
                else if (value <= m_narrowLCThresholdBandWidth)
                {
                    Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCNarrow;
                }
                else if (value <= m_wideLCThresholdBandWidth)
                {
                    Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCWide;
                }
                else
                {
                    Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass;
                }
            }
        }

        /// <summary>
        /// The AIF route Anti-Alias filter to be used
        /// </summary>
        public virtual AifSignalRouteEnums.AntiAliasFilterSelectEnum AntiAliasFilter
        {
            get { return m_AntiAliasFilter; }
            set
            {
                if (value != m_AntiAliasFilter || Sync)
                {
                    // Narrow closes the switch, and Wide or any other value opens it. With no
                    // switch bound, only the field, route and gain DAC change.
                    if (m_AntiAliasingFilterSwitch != null)
                    {
                        switch (value)
                        {
                            case AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow:
                                m_AntiAliasingFilterSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                break;
                            case AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterWide:
                            default:
                                m_AntiAliasingFilterSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                                break;
                        }
                    }
                    m_AntiAliasFilter = value;

                    SetAifSignalRouteState();
                    SetAifVarGainDac();
                }
            }
        }

        /// <summary>
        /// The available AntiAlias filters shared by both AIF Routes in enum format
        /// </summary>
        public AifSignalRouteEnums.AntiAliasFilterSelectEnum[] AntiAliasFilterOptions
        {
            get { return m_ArrAntiAliasFilter; }
        }

        /// <summary>
        /// This is used to define a path through the AIF filters and 
        /// is determined from the above options
        /// </summary>
        public virtual AifSignalRouteEnums.AifSignalRouteSelectEnum AifSignalRoute
        {
            // Returns the route derived by SetAifSignalRouteState. This is AifSignalRouteInvalid
            // when the current filter trio matches none of the named routes.
            get { return m_AifSignalRoute; }
            set
            {
                if (value != m_AifSignalRoute || Sync)
                {
                    // Applies a route by setting its three parts in the order IF filter,
                    // prefilter, anti-alias filter. This setter never writes m_AifSignalRoute
                    // itself; each part setter rederives it, so it can pass through other routes
                    // or invalid in between, and each step reloads the gain DAC for that
                    // combination. Only the IF filter step queues settling time. Invalid and
                    // unlisted values use the WideBandDemod trio.
                    switch (value)
                    {
                        // Every route in this table except WideBandDemod uses the narrow
                        // anti-alias filter. The NarrowBand routes pair the moderate BW IF filter
                        // and the Acpr routes pair the SAW filter, each with the five prefilters
                        // in the order crystal narrow, crystal wide, LC narrow, LC wide, bypass.
                        // SetAifSignalRouteState holds the inverse of this table.
                        case AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept1:
                            IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW;
                            Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalNarrow;
                            AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                            break;
                        case AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept2:
                            IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW;
                            Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalWide;
                            AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                            break;
                        case AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept3:
                            IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW;
                            Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCNarrow;
                            AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                            break;
                        case AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept4:
                            IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW;
                            Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCWide;
                            AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                            break;
                        case AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandDemod:
                            IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW;
                            Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass;
                            AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                            break;
                        case AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprSweptNarrow:
                            IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw;
                            Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalNarrow;
                            AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                            break;
                        case AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprSwept:
                            IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw;
                            Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalWide;
                            AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                            break;
                        case AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprFft:
                            IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw;
                            Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCNarrow;
                            AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                            break;
                        case AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprFftWide:
                            IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw;
                            Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCWide;
                            AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                            break;
                        case AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprBypass:
                            IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw;
                            Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass;
                            AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                            break;
                        case AifSignalRouteEnums.AifSignalRouteSelectEnum.WideBandDemod:
                        default:
                            IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass;
                            Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass;
                            AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterWide;
                            break;
                    }

                }
            }
        }

        /// <summary>
        /// The routes that can be used
        /// </summary>
        public AifSignalRouteEnums.AifSignalRouteSelectEnum[] AifSignalRouteOptions
        {
            get { return m_ArrAifSignalRoute; }
        }

        /// <summary>
        /// The AIF Cal output driver control. This selects whether power supply information
        /// will be passed through the selectable driver
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public AifSignalRouteEnums.CalOutputEnum AifCalOutput
        {
            get
            {
                // Casts the mux position straight to CalOutputEnum, so the enum's numbers must
                // equal the mux positions. Without the mux the getter reports CalPassthrough and
                // the setter does nothing.
                AifSignalRouteEnums.CalOutputEnum res = AifSignalRouteEnums.CalOutputEnum.CalPassthrough;
                if (m_WBCalOutputMux != null)
                {
                    res = (AifSignalRouteEnums.CalOutputEnum)m_WBCalOutputMux.CurrentMuxValue;
                }
                return res;
            }

            set
            {
                if (m_WBCalOutputMux != null)
                {
                    m_WBCalOutputMux.CurrentMuxValue = (int)value;
                }
            }
        }

        /// <summary>
        /// Sets or returns the whether Step Gain is enabled or disabled (gain or loss). 
        /// </summary>
        public AifSignalRouteEnums.StepGainSelectEnum StepGain
        {
            get
            {
                AifSignalRouteEnums.StepGainSelectEnum res = AifSignalRouteEnums.StepGainSelectEnum.StepGainDisabled;
                if (m_AifStepGain != null)
                {
                    // Reports enabled only when the step gain sits exactly at its maximum. Any
                    // other value, or a missing part, reads as disabled.
                    if (m_AifStepGain.CurrentValueInDB == m_AifStepGain.MaxValueInDB)
                    {
                        res = AifSignalRouteEnums.StepGainSelectEnum.StepGainEnabled;
                    }
                }
                return res;
            }
            set
            {
                if (m_AifStepGain != null)
                {
                    // Enabled drives the maximum and every other value drives the minimum, so this
                    // setter never writes a value in between.
                    switch (value)
                    {
                        case AifSignalRouteEnums.StepGainSelectEnum.StepGainEnabled:
                            m_AifStepGain.CurrentValueInDB = m_AifStepGain.MaxValueInDB;
                            break;
                        case AifSignalRouteEnums.StepGainSelectEnum.StepGainDisabled:
                        default:
                            m_AifStepGain.CurrentValueInDB = m_AifStepGain.MinValueInDB;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns Avail Step Gain Options.
        /// </summary>
        public AifSignalRouteEnums.StepGainSelectEnum[] StepGainOptions
        {
            get { return m_ArrStepGain; }
        }

        /// <summary>
        /// The IF Gain remaining after the step gain has been applied
        /// </summary>
        public override Double IFGainAdjust
        {
            // Set by SetupIFSignalPath to the requested IF gain minus the step gain actually
            // applied, or to the full requested gain for FRA.
            get { return m_IFGainAdjust; }
        }


        /// <summary>
        /// The IF Gain offset requested with the IF path setup
        /// </summary>
        public override Int32 IFGainOffset
        {
            get { return m_IFGainOffset; }
        }


        /// <summary>
        /// The IF Attenuation in dBs
        /// </summary>
        public override Double AifVarAttenInDB
        {
            get
            {
                // Reports 15 dB when no attenuator is bound, and the setter ignores the value in
                // that case.
                Double value = 15.0;

                if (m_AifVarAtten != null)
                {
                    value = m_AifVarAtten.CurrentValueInDB;
                }

                return value;
            }
            set
            {
                if (m_AifVarAtten != null)
                {
                    m_AifVarAtten.CurrentValueInDB = value;
                }
            }
        }

        /// <summary>
        /// The current filter bandwidth 
        /// </summary>
        public override Double CurrentIFBWInHz
        {
            get { return m_currentIFBWInHz; }
        }

        /// <summary>
        /// The AIF variable gain in dBs
        /// </summary>
        public virtual Double AifVarGainInDB
        {
            get
            {
                // Reports 0 dB when no variable gain part is bound. This dB path and the raw latch
                // write in SetAifVarGainDac both drive m_AifVarGain, so the next filter,
                // prefilter, anti-alias or dither change can replace a value set here with the map
                // value.
                Double value = 0.0;

                if (m_AifVarGain != null)
                {
                    value = m_AifVarGain.CurrentValueInDB;
                }

                return value;
            }
            set
            {
                if (m_AifVarGain != null)
                {
                    m_AifVarGain.CurrentValueInDB = value;
                }
            }
        }


        /// <summary>
        /// This is the mode for Dithering used by the 16-bit ADC.
        /// </summary>
        public ADCDitherMode AifDitherMode
        {
            get { return m_AdcDither.Dither; }
            set 
            {
                // A changed mode is written to the dither part, and the gain DAC is then reloaded
                // because each dither mode has its own gain DAC map.
                if (value != m_AdcDither.Dither || Sync)
                {
                    m_AdcDither.Dither = value;
                    SetAifVarGainDac();
                }
            }
        }

        /// <summary>
        /// IF Route Settling time in milliseconds
        /// </summary>
        public Double AifRouteSettlingTimeInMilliSecs
        {
            get { return m_AifRouteSettlingTimeInMilliSecs; }
            set
            {
                // Only stored here. The IFFilter setter casts it to uint when queuing settling
                // time, so any fraction is dropped; 2.7 ms queues 2 ms.
                if (m_AifRouteSettlingTimeInMilliSecs != value)
                {
                    m_AifRouteSettlingTimeInMilliSecs = value;
                }
            }
        }

        /// <summary>
        /// Get/Set the IF filter latch value that selects the moderate BW filter (binary 10).
        /// </summary>
        public virtual Int32 AifModerateBWFilterRegisterSetting
        {
            // Changing a code affects only later latch writes and getter decodes. The latch keeps
            // the code it already holds until IFFilter is set again.
            get { return m_AifModerateBWFilterRegisterSetting; }
            set { m_AifModerateBWFilterRegisterSetting = value; }
        }

        /// <summary>
        /// Get/Set the IF filter latch value that selects the SAW filter (binary 01).
        /// </summary>
        public virtual Int32 AifSawFilterRegisterSetting
        {
            get { return m_AifSawFilterRegisterSetting; }
            set { m_AifSawFilterRegisterSetting = value; }
        }

        /// <summary>
        /// Get/Set the IF filter latch value that bypasses the IF filters (binary 00).
        /// </summary>
        public virtual Int32 AifBypassFilterRegisterSetting
        {
            get { return m_AifBypassFilterRegisterSetting; }
            set { m_AifBypassFilterRegisterSetting = value; }
        }

        /// <summary>
        /// Returns true if the high ADC Dither is available
        /// </summary>
        public virtual Boolean ADCDitherHighAvailable
        {
            get
            {
                Boolean value = false;

                // Reports false when no dither part is bound.
                if (m_AdcDither != null)
                {
                    value = m_AdcDither.HighAvailable;
                }

                return value;
            }
        }

        /// <summary>
        /// The NarrowIFBWThresholdInHz.
        /// </summary>
        public double NarrowIFBWThresholdInHz
        {
            // GetIFWideMaxEnabled compares the IF BW against this; outside the TDS flag mode, a
            // bandwidth strictly above 10 MHz selects the wide path.
            get { return sm_NarrowIFBWThresholdInHz; }
        }

        /// <summary>
        /// The WideIFBWInHz.
        /// </summary>
        public double WideIFBWInHz
        {
            // PreviewAIFBW returns this for the wide path and for requests above every threshold,
            // and Init uses it as the ceiling for the IF maximum BW in the HW capabilities cal
            // file.
            get { return sm_WideIFBWInHz; }
        }

        /// <summary>
        /// This property provides the IF BW that the instrument settles to, in the absence of
        /// nornalization of the SED/TDS IF BW
        /// </summary>
        public Double ReferenceIFBWInHz
        {
            // Delegates to the static ReferenceIFBWInHz of the digital IF class; nothing in this
            // class changes the value.
            get { return ToronadoDigitalIf.ReferenceIFBWInHz; }
        }

        /// <summary>
        /// The IF Path System Delay for the current IF filter
        /// </summary>
        public Double SystemDelay
        {
            get
            {
                double systemDelay = 0.0;

                // Chooses the cal delay by the filter that IFFilter reports, so with
                // ReadLatchValue set it follows the latch. Moderate BW uses row 1, bypass row 2
                // and SAW row 3. An unlisted filter gives 0, as does any path whose delay row has
                // not arrived.
                switch (IFFilter)
                {
                    case AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW:
                        systemDelay += m_narrowBandPathDelay;
                        break;
                    case AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass:
                        systemDelay += m_wideBandPathDelay;
                        break;
                    case AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw:
                        systemDelay += m_sawFilterPathDelay;
                        break;
                }

                return systemDelay;
            }
        }

        /// <summary>
        /// The Delay from the RF Burst to the Analog IF Path for the current IF filter
        /// </summary>
        public Double RFBurstDelay
        {
            get
            {
                double additionalDelay = 0.0;

                // Uses the same filter-to-row choice as SystemDelay, but takes the values from the
                // RF burst trigger delay rows.
                switch (IFFilter)
                {
                    case AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW:
                        additionalDelay += m_narrowBandPathRfBurstDelay;
                        break;
                    case AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass:
                        additionalDelay += m_wideBandPathRfBurstDelay;
                        break;
                    case AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw:
                        additionalDelay += m_sawFilterPathRfBurstDelay;
                        break;
                }

                return additionalDelay;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Binds to idividual HW components
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            // Subscribes the cal file row handlers before looking up hardware. Each handler checks
            // its parts for null, so rows delivered before the lookups below only fill fields, and
            // those values reach hardware the next time the setters run. A missing cal file leaves
            // its handler unsubscribed and its fields at 0.
            BasicCalFile calFile = AlignDataFactory.Instance.GetCalFile("LCPrefilter") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.LCPrefilterRowChanged);
            }

            calFile = AlignDataFactory.Instance.GetCalFile("XtalPrefilter") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.XtalPrefilterRowChanged);
            }

            calFile = AlignDataFactory.Instance.GetCalFile("AifMainGainAdjustDac") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.AifMainGainAdjustDacRowChanged);
            }

            calFile = AlignDataFactory.Instance.GetCalFile("AifPrefilterThreeDBMinimumWidth") as BasicCalFile;
            if(calFile != null)
            {
                calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.AifPrefilterThreeDBMinimumWidthRowChanged);
            }

            // Get delays and listen for events
            calFile = AlignDataFactory.Instance.GetCalFile("AnalogIfPathDelays") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.AnalogIfPathDelaysRowChanged);
            }

            calFile = AlignDataFactory.Instance.GetCalFile("AnalogIfPathRFBurstTriggerDelays") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.AnalogIfPathRFBurstTriggerDelaysRowChanged);
            }

            // The latch is bound only if something assigned it before Bind is called; this class
            // never creates it.
            if (IFFilterLatch != null)
            {
                IFFilterLatch.Bind(hwMgr);
            }

            // Each lookup uses as, so a missing name or a part of another type yields null instead
            // of throwing, and the setters then skip that part.
            m_PrefilterSwitch = hwMgr.GetHardware("PrefilterSwitch") as BasicSwitch;
            m_LCXTSwitch = hwMgr.GetHardware("LCXTSwitch") as BasicSwitch;
            m_LCWideNarrowSwitch = hwMgr.GetHardware("LCWideNarrowSwitch") as BasicSwitch;
            m_XTWideNarrowSwitch = hwMgr.GetHardware("XTWideNarrowSwitch") as BasicSwitch;
            m_AntiAliasingFilterSwitch = hwMgr.GetHardware("AntiAliasingFilterSwitch") as BasicSwitch;
            m_IFCalSwitch = hwMgr.GetHardware("IFCalSwitch") as BasicSwitch;
            m_SignalClampSwitch = hwMgr.GetHardware("SignalClampSwitch") as BasicSwitch;
            m_CalSignalLevelSwitch = hwMgr.GetHardware("CalSignalLevelSwitch") as BasicSwitch;
            m_LCShiftSwitch = hwMgr.GetHardware("LCShiftSwitch") as BasicSwitch;

            m_LCTuneDac = hwMgr.GetHardware("LCTuneDac") as Dac8Bit;
            // Optional; the Prefilter setter, the LC row handler and the setup dump all skip the
            // fine tune DAC when it is null.
            m_LCFineTuneDac = hwMgr.GetHardware("LCFineTuneDac") as Dac8Bit;            
            m_CrystalCenterDac = hwMgr.GetHardware("CrystalCenterDac") as Dac8Bit;
            m_CrystalPullDac = hwMgr.GetHardware("CrystalPullDac") as Dac8Bit;
            m_CrystalSymmetryDac = hwMgr.GetHardware("CrystalSymmetryDac") as Dac8Bit;

            // The variable gain part receives raw latch codes from SetAifVarGainDac and dB values
            // from AifVarGainInDB. The step gain part is moved only between its minimum and
            // maximum.
            m_AifVarAtten = hwMgr.GetHardware("AifVarAttenuator") as Gain;
            m_AifVarGain = hwMgr.GetHardware("AifVarGain") as Gain;
            m_AifStepGain = hwMgr.GetHardware("AifStepGain") as Gain;

            // IFInputRoute leaves its switches untouched unless the sequence generator was found
            // here.
            m_SequenceGenerator = hwMgr.GetHardware("SequenceGenerator") as AlignmentSequenceGenerator;
            m_FreqRef = hwMgr.GetHardware("FrequencyReference") as GenovaFrequencyReference;

            // AdcDither and Dif40WbCalOutputMux are both optional
            m_AdcDither = hwMgr.GetHardware("AdcDither") as AdcDither;
            m_WBCalOutputMux = hwMgr.GetHardware("Dif40WBCalOutputMux") as BasicMux;
            m_Dif40IfPathMux = hwMgr.GetHardware("Dif40IfPathMux") as BasicMux;

            // Some models of HADS don't have these
            m_LimiterPrefilterControl = hwMgr.GetHardware("LimiterPrefilterControl") as LimiterPrefilterControl;
            m_RFPreselector = hwMgr.GetHardware("RFPreselector") as RFPreselector;
        }

        /// <summary>
        /// Class specific default instrument settings
        /// </summary>        
        public override void Init()
        {
            // With Sync on, every setter below writes its hardware even when the stored field
            // already matches the default it is given.
            Sync = true;

            // Always Enable the 300MHz output provided by the frequency reference
            m_FreqRef.Ref300MHZOutput = true;
                           
            // Set both AIF Input and Cal Level selects to their default values
            IFInputRoute = AifSignalRouteEnums.IFInputRouteSelectEnum.UserInput;
            // The input route is applied first; UserInput opens both cal switches and disables the
            // sequence generator before the cal level and filter route are set.
            IFCalSignalLevel = AifSignalRouteEnums.IFCalSignalLevelSelectEnum.IFCalSignalLow;

            // Set the AIF route to its initial setup. 
            AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept1;

            // Set the Max IF BW based on the instrument
            HwCapabilitiesCalFile hwCapabilitiesCalFile = AlignDataFactory.Instance.GetCalFile("HWCapabilities") as HwCapabilitiesCalFile;

            // Without the HW capabilities cal file no clamp happens.
            if (hwCapabilitiesCalFile != null)
            {
                // Clamps the IF maximum BW column of the HW capabilities cal file to WideIFBWInHz;
                // 40 MHz would become 25 MHz, while 10 MHz stays. The clamp is written into the
                // shared cal file object, so every reader of that file sees the lower value.
                if (hwCapabilitiesCalFile[HwCapabilitiesCalFile.HwCapabilitiesColumn.IFMaximumBW] > WideIFBWInHz)
                {
                    hwCapabilitiesCalFile[HwCapabilitiesCalFile.HwCapabilitiesColumn.IFMaximumBW] = WideIFBWInHz;
                }
            }

            // Sync is cleared only here, so every setter called from Init writes hardware
            // unconditionally.
            Sync = false;
        }

        /// <summary>
        /// Update the IF signal route based on values reported back from ASIC
        /// </summary>
        /// <param name="segment"></param>
        public void UpdateIFSignalPath(SweepSegmentInfo segment)
        {
            // If we're on the internal loss band, turn off the step gain. Note we don't want to re-enable if the step
            // gain would be turned on, so that we don't have to monitor for regions where the user sets a "high"
            // IF Gain.
            if (segment.MixFreqBandRoute > MixFreqBandRouteSelectEnum.UWBand6
                && segment.VWBandStepGain > 0)
            {
                // SetStepGain(0) selects the minimum step only when the step gain maximum is above
                // 0 dB. The band test relies on the band enum being ordered so that every band
                // past UWBand6 compares greater.
                SetStepGain(0);
            }
        }

        /// <summary>
        /// Configures the signal path for the particular IF Path. For this instrument,
        /// it drives the control lines, latches, muxes, etc. In virtual instrument,
        /// it's simply a table of what should be set
        /// </summary>
        public override void SetupIFSignalPath(IFPathSelection ifPath, AIFSignalRouteConfig aifConfig)
        {                    
            // Set signal path. Ensure that Toronado is set up to use the digital filters instead of AIF.            
            if (m_LimiterPrefilterControl != null)
            {
                // On units with the limiter prefilter control, the enhanced input is routed to the
                // digital IF ahead of any filter choice, for FRA and analog requests alike.
                m_LimiterPrefilterControl.EAIFInputRoute = LimiterPrefilterControl.EAIFInputRouteEnum.EnhancedAIFToToronado2;

                // If we don't have a Preselector, also need to configure the
                // calibrator switch in DIF320 to be open
                if (m_RFPreselector == null)
                {
                    m_LimiterPrefilterControl.CalibratorSwitch.SetSwitchPosition(BasicSwitch.PositionEnum.Opened, false);
                }
            }

            // FRA skips every filter, dither and step gain change and only records the full
            // requested gain as IFGainAdjust; the IF gain offset keeps its previous value.
            if (aifConfig.IFType == IFTypes.FRA)
            {
                // FRA uses the requested IF gain as is
                m_IFGainAdjust = aifConfig.IFGain;
            }
            else
            {
                /********* Analog IF Path *********/

                // Gain change is possible
                AifDitherMode = m_AdcDither.PreviewDitherMode(aifConfig.DitherMode, aifConfig.IFBW);

                // Set the step gain from the requested IF gain; the remainder is the IF gain adjust.
                SetStepGain(aifConfig.IFGain);
                // Reads back the step gain actually applied, so the remainder is exact. With an
                // assumed 0 to 10 dB step gain, a 12 dB request engages 10 dB and leaves 2 dB
                // here, while 6 dB keeps the step at 0 and leaves 6 dB. The dither mode set just
                // above has already reloaded the gain DAC for the old filter trio, and the filter
                // setters below reload it again.
                m_IFGainAdjust = aifConfig.IFGain - m_AifStepGain.CurrentValueInDB;
                m_IFGainOffset = aifConfig.IFGainOffset;

                // Explicitly bypass the prefilter if user caller ask for wide gain adjust
                if ((GetIFWideMaxEnabled(aifConfig.IFBW, aifConfig.IFWide, aifConfig.EMCTimeDomainMode) && aifConfig.IFType != IFTypes.SED)
                    || aifConfig.IFType == IFTypes.TDS)
                {
                    // Use wide filter
                    IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass;
                    // All three parts go wide here. TDS always takes this path, SED never takes
                    // it, and other types take it when GetIFWideMaxEnabled returns true, which
                    // uses the EMC time domain flag as its TDS mode argument.
                    Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass;
                    AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterWide;
                }
                else
                {
                    // SAW is chosen when the ACP filter is requested, otherwise moderate BW; the
                    // prefilter is chosen next and the anti-alias filter last.
                    if (aifConfig.IFACPFilter)
                    {
                        IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw;
                    }
                    else
                    {
                        IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW;
                    }

                    // Set prefilter
                    if (aifConfig.PrefilterMode == PreFilterEnable.Disable)
                    {
                        // Disable bypasses the prefilter, and Enable passes the requested
                        // prefilter BW through the threshold ladder in PrefilterBandWidthInHz.
                        Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass;
                    }
                    else if (aifConfig.PrefilterMode == PreFilterEnable.Enable)
                    {
                        PrefilterBandWidthInHz = aifConfig.PrefilterBW;
                    }
                    else // PreFilterEnable.AutoPath.
                    {
                        double dblMinWidth;
                        
                        // The EMC, EXCL_MARKER and GAUSSIAN shapes ask for a prefilter at least
                        // 1.25 times the IF BW, so 100 kHz gives 125 kHz. Any other shape gives 0,
                        // which the ladder resolves to the narrow crystal filter whenever that
                        // threshold is 0 or more.
                        switch (aifConfig.IFBWShape)
                        {
                            case RBWType.EMC:
                                dblMinWidth = 1.25 * aifConfig.IFBW;
                                break;
                            case RBWType.EXCL_MARKER:
                                dblMinWidth = 1.25 * aifConfig.IFBW;
                                break;
                            case RBWType.GAUSSIAN:
                                dblMinWidth = 1.25 * aifConfig.IFBW;
                                break;
                            default:
                                dblMinWidth = 0;
                                break;
                        }
                        PrefilterBandWidthInHz = dblMinWidth;
                    }

                    // The anti-alias filter is set last, so after this call the route and gain DAC
                    // reflect the final trio.
                    AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                }
            }
        }

        /// <summary>
        /// Sets up dependencies across multi IF Paths for individual HW components
        /// </summary>
        public override void SetupIFPathDependencies(IFPathSelection ifPath, AIFSignalRouteConfig aifConfig)
        {
            // Nothing to set up for the AIF route.
        }

        /// <summary>
        /// Preview the AIF BW that the given configuration results in
        /// </summary>
        /// <param name="aifConfig"></param>
        public Double PreviewAIFBW(AIFSignalRouteConfig aifConfig)
        {
            // Repeats the wide-path test and prefilter choice of SetupIFSignalPath without
            // touching hardware. It returns the measured width of the filter that would be chosen,
            // or WideIFBWInHz for the wide path.
            double aifBW = 0.0;

            if ((GetIFWideMaxEnabled(aifConfig.IFBW, aifConfig.IFWide, aifConfig.EMCTimeDomainMode) && aifConfig.IFType != IFTypes.SED)
                || aifConfig.IFType == IFTypes.TDS)
            {
                aifBW = sm_WideIFBWInHz;
            }
            else
            {
                if (aifConfig.PrefilterMode == PreFilterEnable.Disable)
                {
                    // Disable starts from the bypass threshold and still passes through the ladder
                    // below.
                    aifBW = m_prefilterBypassThresholdBandWidth;
                }
                else if (aifConfig.PrefilterMode == PreFilterEnable.Enable)
                {
                    aifBW = aifConfig.PrefilterBW;
                }
                else // PreFilterEnable.AutoPath.
                {
                    // AutoPath uses 1.25 times the IF BW here for every IF BW shape.
                    aifBW = 1.25 * aifConfig.IFBW;
                }

                // A 100 kHz IF BW under AutoPath gives 125 kHz. If that exceeds the narrow crystal
                // threshold but not the wide crystal one, the wide crystal measured width is
                // returned.
                if (aifBW <= m_narrowXtalThresholdBandWidth)
                {
                    aifBW = m_narrowXtalMeasuredBandWidth;
                }
                else if (aifBW <= m_wideXtalThresholdBandWidth)
                {
                    aifBW = m_wideXtalMeasuredBandWidth;
                }
                else if (aifBW <= m_narrowLCThresholdBandWidth)
                {
                    aifBW = m_narrowLCMeasuredBandWidth;
                }
                else if (aifBW <= m_wideLCThresholdBandWidth)
                {
                    aifBW = m_wideLCMeasuredBandWidth;
                }                
                else
                {
                    // Above every threshold the preview reports WideIFBWInHz, while the Prefilter
                    // setter stores the bypass threshold as the active bandwidth.
                    aifBW = sm_WideIFBWInHz;
                }
            }

            return aifBW;
        }

        /// <summary>
        /// Simple heuristic to set the wide max enabled state, based on the current ifBw,
        /// ifWide, and TDS mode values.
        /// </summary>
        /// <param name="ifBw">IF Bandwidth (in Hz) value to use for checking threshold</param>
        /// <param name="ifWide">current ifWide value</param>
        /// <param name="TDSMode"></param>
        /// <returns> false or true</returns>
        public bool GetIFWideMaxEnabled(Double ifBw, Boolean ifWide, Boolean TDSMode)
        {
            // Use IfWide if TDS Mode
            if (TDSMode)
            {
                // With the TDS flag only the explicit wide request counts, and the bandwidth is
                // ignored.
                return ifWide;
            }
            else
            {
                // Otherwise wide is used on request or when ifBw is above 10 MHz: exactly 10 MHz
                // stays narrow and 10.5 MHz goes wide.
                return ((ifWide) || (ifBw > NarrowIFBWThresholdInHz));
            }
        }

        /// <summary>
        /// Set the step gain to on or off based on the requested IF Gain. If the
        /// if gain goes below the min value, the step gain will already deliver
        /// the desired results.
        /// </summary>
        /// <param name="arg">The requested IF Gain</param>
        public void SetStepGain(Double arg)
        {
            // With no step gain part bound the call does nothing. A request equal to the maximum
            // engages the step, so with a 10 dB maximum a request of 10 dB engages it and 9.9 dB
            // does not.
            if (m_AifStepGain != null)
            {
                // Engage the step gain only when the requested gain reaches its maximum
                if (arg < m_AifStepGain.MaxValueInDB)
                    m_AifStepGain.CurrentValueInDB = m_AifStepGain.MinValueInDB;
                else
                    m_AifStepGain.CurrentValueInDB = m_AifStepGain.MaxValueInDB;
            }
        }


        /// <summary>
        /// The prefilter threshold for a user requested prefilter bandwidth.
        /// </summary>
        /// <param name="requestedPrefilterBW"></param>
        /// <returns></returns>
        public virtual Double GetPrefilterBWThreshold(Double requestedPrefilterBW)
        {
            // Returns the threshold of the prefilter the ladder would pick, not the requested
            // value. With assumed thresholds of 5, 20, 100 and 300 kHz, a 50 kHz request returns
            // 100 kHz. Past the widest LC threshold it returns the bypass threshold.
            double aifBW = 0.0;
            if (requestedPrefilterBW <= m_narrowXtalThresholdBandWidth)
            {
                aifBW = m_narrowXtalThresholdBandWidth;
            }
            else if (requestedPrefilterBW <= m_wideXtalThresholdBandWidth)
            {
                aifBW = m_wideXtalThresholdBandWidth;
            }
            else if (requestedPrefilterBW <= m_narrowLCThresholdBandWidth)
            {
                aifBW = m_narrowLCThresholdBandWidth;
            }
            else if (requestedPrefilterBW <= m_wideLCThresholdBandWidth)
            {
                aifBW = m_wideLCThresholdBandWidth;
            }
            else
            {
                aifBW = m_prefilterBypassThresholdBandWidth;
            }

            return aifBW;
        }

        /// <summary>
        /// Returns the prefilter threshold bandwidth of a prefilter setting.
        /// </summary>
        /// <param name="prefilter"></param>
        /// <returns></returns>
        public Double GetPrefilterBWThreshold(AifSignalRouteEnums.PrefilterSelectEnum prefilter)
        {
            double aifBW = 0.0;

            // An unlisted prefilter value returns 0.
            switch (prefilter)
            {
                case AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalNarrow:
                    aifBW = m_narrowXtalThresholdBandWidth;
                    break;
                case AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalWide:
                    aifBW = m_wideXtalThresholdBandWidth;
                    break;
                case AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCNarrow:
                    aifBW = m_narrowLCThresholdBandWidth;
                    break;
                case AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCWide:
                    aifBW = m_wideLCThresholdBandWidth;
                    break;
                case AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass:
                    aifBW = m_prefilterBypassThresholdBandWidth;
                    break;
            }
            return aifBW;
        }
        
        /// <summary>
        /// Retrieve the variable gain setting from map and write it to the variable 
        /// gain register.
        /// </summary>
        public virtual void  SetAifVarGainDac()
        {
            bool success = false;
            int value;

            // The key is built from the properties, so with ReadLatchValue set the IF filter part
            // comes from the latch.
            int index = AssembleVarGainMapKey(IFFilter, Prefilter, AntiAliasFilter);

            // The dither mode picks the map. Any mode other than High or Low uses the auto map,
            // as does a unit without the dither part.
            if (m_AdcDither != null && AifDitherMode == ADCDitherMode.High)
            {
                if (m_DitherHighVariableGainDacMap.TryGetValue(index, out value))
                {
                    success = true;
                }
            }
            else if (m_AdcDither != null && AifDitherMode == ADCDitherMode.Low)
            {
                if (m_DitherLowVariableGainDacMap.TryGetValue(index, out value))
                {
                    success = true;
                }
            }
            else
            {
                if (m_DitherAutoVariableGainDacMap.TryGetValue(index, out value))
                {
                    success = true;
                }
            }

            // A missing key leaves the latch at its previous value rather than writing a default,
            // and so does a missing m_AifVarGain.
            if (success)
            {
                if (m_AifVarGain != null)
                {
                    m_AifVarGain.SetLatchValue(value);
                }
            }
        }

        /// <summary>
        /// Calculate index for variable gain.
        /// </summary>
        /// <param name="ifFilterArg"></param>
        /// <param name="prefilterArg"></param>
        /// <param name="antiAliasFilterArg"></param>
        /// <returns></returns>
        public int AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum ifFilterArg,
                                                                       AifSignalRouteEnums.PrefilterSelectEnum prefilterArg,
                                                                       AifSignalRouteEnums.AntiAliasFilterSelectEnum antiAliasFilterArg)
        {
            // Packs the three enum values into decimal digits: hundreds for the IF filter, tens
            // for the prefilter and units for the anti-alias filter. If their underlying values
            // were 2, 1 and 0, the key would be 210. Keys stay distinct only while the prefilter
            // and anti-alias values are below 10.
            return 100 * (int)ifFilterArg + 10 * (int)prefilterArg + (int)antiAliasFilterArg;
        }

        /// <summary>
        /// This function is used to obtain the current filter setup information
        /// </summary>
        /// <param name="filename">The name of the setup file</param>
        public virtual void WriteCurrentSetupToFile(string filename)
        {
            StreamWriter sw = null;
            // A null or empty name writes nothing. Otherwise the text is appended to the named
            // file, which File.AppendText creates if it does not exist.
            if (filename != null && !filename.Equals(""))
                sw = File.AppendText(filename);

            if (sw != null)
            {
                // The finally block closes the writer even when building or writing the text
                // throws.
                try
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("Date:           ");
                    sb.Append(DateTime.Now.ToString());
                    sb.Append(Environment.NewLine);
                    // Crystal prefilter routes list the three crystal DACs. LC routes list the LC
                    // tune DAC and, when bound, the fine tune DAC. Bypass routes list only their
                    // name, and AifSignalRouteInvalid writes no route line at all.
                    switch (AifSignalRoute)
                    {
                        case AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept1:
                            {
                                sb.Append("Signal Route:   NarrowBandSwept1");
                                sb.Append(Environment.NewLine);
                                sb.Append("Xtal Ctr DAC:   ");
                                sb.Append(m_CrystalCenterDac.CurrentDacValue);
                                sb.Append(Environment.NewLine);
                                sb.Append("Xtal Pull DAC:  ");
                                sb.Append(m_CrystalPullDac.CurrentDacValue);
                                sb.Append(Environment.NewLine);
                                sb.Append("Xtal Sym DAC:   ");
                                sb.Append(m_CrystalSymmetryDac.CurrentDacValue);
                                sb.Append(Environment.NewLine);
                                break;
                            }

                        case AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept2:
                            {
                                sb.Append("Signal Route:   NarrowBandSwept2");
                                sb.Append(Environment.NewLine);
                                sb.Append("Xtal Ctr DAC:   ");
                                sb.Append(m_CrystalCenterDac.CurrentDacValue);
                                sb.Append(Environment.NewLine);
                                sb.Append("Xtal Pull DAC:  ");
                                sb.Append(m_CrystalPullDac.CurrentDacValue);
                                sb.Append(Environment.NewLine);
                                sb.Append("Xtal Sym DAC:   ");
                                sb.Append(m_CrystalSymmetryDac.CurrentDacValue);
                                sb.Append(Environment.NewLine);
                                break;
                            }
                        case AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept3:
                            {
                                sb.Append("Signal Route:   NarrowBandSwept3");
                                sb.Append(Environment.NewLine);
                                sb.Append("LC Tune DAC:    ");
                                sb.Append(m_LCTuneDac.CurrentDacValue);
                                sb.Append(Environment.NewLine);
                                if (m_LCFineTuneDac != null)
                                {
                                    sb.Append("LC Fine Tune DAC:");
                                    sb.Append(m_LCFineTuneDac.CurrentDacValue);
                                    sb.Append(Environment.NewLine);
                                }
                                break;
                            }
                        case AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept4:
                            {
                                sb.Append("Signal Route:   NarrowBandSwept4");
                                sb.Append(Environment.NewLine);
                                sb.Append("LC Tune DAC:    ");
                                sb.Append(m_LCTuneDac.CurrentDacValue);
                                sb.Append(Environment.NewLine);
                                if (m_LCFineTuneDac != null)
                                {
                                    sb.Append("LC Fine Tune DAC:");
                                    sb.Append(m_LCFineTuneDac.CurrentDacValue);
                                    sb.Append(Environment.NewLine);
                                }
                                break;
                            }
                        case AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandDemod:
                            {
                                sb.Append("Signal Route:   NarrowBandDemod");
                                sb.Append(Environment.NewLine);
                                break;
                            }
                        case AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprSweptNarrow:
                            {
                                sb.Append("Signal Route:   AcprSweptNarrow");
                                sb.Append(Environment.NewLine);
                                sb.Append("Xtal Ctr DAC:   ");
                                sb.Append(m_CrystalCenterDac.CurrentDacValue);
                                sb.Append(Environment.NewLine);
                                sb.Append("Xtal Pull DAC:  ");
                                sb.Append(m_CrystalPullDac.CurrentDacValue);
                                sb.Append(Environment.NewLine);
                                sb.Append("Xtal Sym DAC:   ");
                                sb.Append(m_CrystalSymmetryDac.CurrentDacValue);
                                sb.Append(Environment.NewLine);
                                break;
                            }
                        case AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprSwept:
                            {
                                sb.Append("Signal Route:   AcprSwept");
                                sb.Append(Environment.NewLine);
                                sb.Append("Xtal Ctr DAC:   ");
                                sb.Append(m_CrystalCenterDac.CurrentDacValue);
                                sb.Append(Environment.NewLine);
                                sb.Append("Xtal Pull DAC:  ");
                                sb.Append(m_CrystalPullDac.CurrentDacValue);
                                sb.Append(Environment.NewLine);
                                sb.Append("Xtal Sym DAC:   ");
                                sb.Append(m_CrystalSymmetryDac.CurrentDacValue);
                                sb.Append(Environment.NewLine);
                                break;
                            }
                        case AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprFft:
                            {
                                sb.Append("Signal Route:   AcprFft");
                                sb.Append(Environment.NewLine);
                                sb.Append("LC Tune DAC:    ");
                                sb.Append(m_LCTuneDac.CurrentDacValue);
                                sb.Append(Environment.NewLine);
                                if (m_LCFineTuneDac != null)
                                {
                                    sb.Append("LC Fine Tune DAC:");
                                    sb.Append(m_LCFineTuneDac.CurrentDacValue);
                                    sb.Append(Environment.NewLine);
                                }
                                break;
                            }
                        case AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprFftWide:
                            {
                                sb.Append("Signal Route:   AcprFftWide");
                                sb.Append(Environment.NewLine);
                                sb.Append("LC Tune DAC:    ");
                                sb.Append(m_LCTuneDac.CurrentDacValue);
                                sb.Append(Environment.NewLine);
                                if (m_LCFineTuneDac != null)
                                {
                                    sb.Append("LC Fine Tune DAC:");
                                    sb.Append(m_LCFineTuneDac.CurrentDacValue);
                                    sb.Append(Environment.NewLine);
                                }
                                break;
                            }
                        case AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprBypass:
                            {
                                sb.Append("Signal Route:   AcprBypass");
                                sb.Append(Environment.NewLine);
                                break;
                            }
                        case AifSignalRouteEnums.AifSignalRouteSelectEnum.WideBandDemod:
                            {
                                sb.Append("Signal Route:   WideBandDemod");
                                sb.Append(Environment.NewLine);
                                break;
                            }
                    }
                    // Every dump ends with the attenuator and variable gain in dB, the raw gain
                    // latch code, the cal level (anything other than High prints Low) and the step
                    // gain state as StepGain reports it.
                    sb.Append("Var Atten(dB):  ");
                    sb.Append(m_AifVarAtten.CurrentValueInDB);
                    sb.Append(Environment.NewLine);
                    sb.Append("Var Gain (dB):  ");
                    sb.Append(m_AifVarGain.CurrentValueInDB);
                    sb.Append(Environment.NewLine);
                    sb.Append("Var Gain (DAC):  ");
                    sb.Append(m_AifVarGain.GetLatchValue());
                    sb.Append(Environment.NewLine);
                    if (m_IFCalSignalLevel == AifSignalRouteEnums.IFCalSignalLevelSelectEnum.IFCalSignalHigh)
                    {
                        sb.Append("Cal Signal:     High");
                        sb.Append(Environment.NewLine);
                    }
                    else
                    {
                        sb.Append("Cal Signal:     Low");
                        sb.Append(Environment.NewLine);
                    }
                    if (StepGain == AifSignalRouteEnums.StepGainSelectEnum.StepGainEnabled)
                    {
                        sb.Append("Step Gain:      Enabled");
                        sb.Append(Environment.NewLine);
                    }
                    else
                    {
                        sb.Append("Step Gain:      Disabled");
                        sb.Append(Environment.NewLine);
                    }
                    sw.Write(sb.ToString());
                    sw.Flush();
                }
                finally
                {
                    sw.Close();
                }
            }
        }

        #endregion
        #region CalFile Events

        /// <summary>
        /// For the AnalogIfPathDelays.cal file:
        /// Process a row changed event, which will make updates to the
        /// analog if path delay based on the sm_startAIFPathDelayIndex
        /// and sm_stopAIFPathDelayIndex rows
        /// </summary>
        protected void AnalogIfPathDelaysRowChanged(object sender, CalFileChangedEventArgs e)
        {            
            int index = e.Index;
            // Rows outside 1 to 3, including header row 0, are ignored. Row 1 is the moderate BW
            // path, row 2 the bypass path and row 3 the SAW path, matching the cases in
            // SystemDelay.
            if (index < sm_startAIFPathDelayIndex || index > sm_stopAIFPathDelayIndex)
            {
                return;
            }

            double newDelay = e.Value;

            if (index == 1)
            {
                m_narrowBandPathDelay = newDelay;
            }
            else if (index == 2)
            {
                m_wideBandPathDelay = newDelay;
            }
            else if (index == 3)
            {
                m_sawFilterPathDelay = newDelay;
            }
        }

        /// <summary>
        /// For the AnalogIfPathRFBurstTriggerDelays.cal file:
        /// Process a row changed event, which will update the member variables
        /// for the 3 AIF RF Burst to Analog IF path delays (narrow band, wide band and SAW filter).
        /// This method uses the rows sm_startAIFRFBurstPathDelayIndex through
        /// sm_stopAIFRFBurstPathDelayIndex
        /// </summary>
        protected void AnalogIfPathRFBurstTriggerDelaysRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            // Same row layout as the path delay handler: row 1 moderate BW, row 2 bypass, row 3
            // SAW, read by RFBurstDelay.
            if (index < sm_startAIFRFBurstPathDelayIndex || index > sm_stopAIFRFBurstPathDelayIndex)
            {
                return;
            }

            double newDelay = e.Value;

            if (index == 1)
            {
                m_narrowBandPathRfBurstDelay = newDelay;
            }
            else if (index == 2)
            {
                m_wideBandPathRfBurstDelay = newDelay;
            }
            else if (index == 3)
            {
                m_sawFilterPathRfBurstDelay = newDelay;
            }
        }

        /// <summary>
        /// Updates the Signal route selector when user changes a route parameter It is not a one to one mapping,
        /// but rather a set of custom routes needed for the user to do various alignment functions.
        /// </summary>
        protected virtual void SetAifSignalRouteState()
        {
            // Default to invalid
            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.AifSignalRouteInvalid;

            // Always starts from the Filter side. Unqiue offset to traverses down the Filter side.
            if (m_AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterWide)
            {
                // Wide Filter Side
                if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass && Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass)
                {
                    // The wide anti-alias filter has one named route, and any other IF filter or
                    // prefilter with it stays invalid. This branch reads through the IFFilter and
                    // Prefilter properties, while the narrow branch below reads the fields.
                    m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.WideBandDemod;
                }
            }
            else
            {
                // On the narrow side the IF filter picks the NarrowBand or Acpr family and the
                // prefilter picks the route within it, the inverse of the AifSignalRoute setter
                // table. The bypass IF filter matches nothing here, so the route stays invalid.
                if (m_IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW)
                {
                    switch (m_Prefilter)
                    {
                        case AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalNarrow:
                            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept1;
                            break;
                        case AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalWide:
                            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept2;
                            break;
                        case AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCNarrow:
                            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept3;
                            break;
                        case AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCWide:
                            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept4;
                            break;
                        case AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass:
                            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandDemod;
                            break;
                    }
                }
                else if (m_IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw)
                {
                    switch (m_Prefilter)
                    {
                        case AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalNarrow:
                            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprSweptNarrow;
                            break;
                        case AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalWide:
                            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprSwept;
                            break;
                        case AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCNarrow:
                            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprFft;
                            break;
                        case AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCWide:
                            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprFftWide;
                            break;
                        case AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass:
                            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprBypass;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// For the LCPrefilter.cal file:
        /// Process a row changed event, which will update the member variables for Wide
        /// and Narrow vairables along with current Prefilter setting
        /// </summary>
        private void LCPrefilterRowChanged(object sender, CalFileChangedEventArgs e)
        {
            if (e.Index <= 0)
            {
                // Skip row zero; it provides the column header labels
                return;
            }

            // Rows 1 to 8 fill the wide and narrow tune, shifted state, measured width and fine
            // tune. Codes are cast to int, so 127.9 stores 127. Rows past 8 change no field but
            // still reapply the active LC settings below.
            int index = e.Index;
            double newValue = e.Value;

            //sets value
            switch (index)
            {
                case 1:
                    m_wideLCTune = (int) newValue;
                    break;
                case 2:
                    m_narrowLCTune = (int)newValue;
                    break;
                case 3:
                    // Zero keeps the LC shift switch open for that filter and any nonzero value
                    // closes it.
                    if (newValue == 0)
                    {
                        m_wideLCShiftedState = BasicSwitch.PositionEnum.Opened;
                    }
                    else
                    {
                        m_wideLCShiftedState = BasicSwitch.PositionEnum.Closed;
                    }

                    break;
                case 4:
                    if (newValue == 0)
                    {
                        m_narrowLCShiftedState = BasicSwitch.PositionEnum.Opened;
                    }
                    else
                    {
                        m_narrowLCShiftedState = BasicSwitch.PositionEnum.Closed;
                    }

                    break;
                case 5:
                    m_wideLCMeasuredBandWidth = newValue;
                    break;
                case 6:
                    m_narrowLCMeasuredBandWidth = newValue;
                    break;
                case 7:
                    m_wideLCFineTune = (int)newValue;
                    break;
                case 8:
                    m_narrowLCFineTune = (int)newValue;
                    break;
            }

            //checks whats in use
            if (m_LCTuneDac != null && m_LCShiftSwitch != null)
            {
                // Only an active LC prefilter takes the new values at once. With a crystal or
                // bypass prefilter the LC DACs keep their codes until Prefilter is next applied,
                // even though those paths also load the wide LC values.
                if (Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCWide)
                {
                    m_LCTuneDac.CurrentDacValue = m_wideLCTune;
                    if(m_LCFineTuneDac != null)
                    {
                        m_LCFineTuneDac.CurrentDacValue = m_wideLCFineTune;

                    }
                    m_LCShiftSwitch.SwitchPosition = m_wideLCShiftedState;
                    m_PrefilterBandWidthInHz = m_wideLCMeasuredBandWidth;
                }
                else if (Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCNarrow)
                {

                    m_LCTuneDac.CurrentDacValue = m_narrowLCTune;
                    if (m_LCFineTuneDac != null)
                    {
                        m_LCFineTuneDac.CurrentDacValue = m_narrowLCFineTune;

                    }
                    m_LCShiftSwitch.SwitchPosition = m_narrowLCShiftedState;
                    m_PrefilterBandWidthInHz = m_narrowLCMeasuredBandWidth;
                }
            }
        }

        /// <summary>
        /// For the XtalPrefilter.cal file:
        /// Process a row changed event, which will update the member variables for Wide
        /// and Narrow vairables along with current Prefilter setting
        /// </summary>
        private void XtalPrefilterRowChanged(object sender, CalFileChangedEventArgs e)
        {
            if (e.Index <= 0)
            {
                // Skip row zero; it provides the column header labels
                return;
            }

            // Rows 1 to 6 hold the wide and narrow center, pull and symmetry codes, and rows 7 and
            // 8 the measured widths. Codes are cast to int on storage.
            int index = e.Index;
            double newValue = e.Value;

            //sets value
            switch (index)
            {
                case 1:
                    m_wideXtalTune = (int) newValue;
                    break;
                case 2:
                    m_narrowXtalTune = (int)newValue;
                    break;
                case 3:
                    m_wideXtalPull = (int)newValue;
                    break;
                case 4:
                    m_narrowXtalPull = (int)newValue;
                    break;
                case 5:
                    m_wideXtalSymmetry = (int)newValue;
                    break;
                case 6:
                    m_narrowXtalSymmetry = (int)newValue;
                    break;
                case 7:
                    m_wideXtalMeasuredBandWidth = newValue;
                    break;
                case 8:
                    m_narrowXtalMeasuredBandWidth = newValue;
                    break;
            }

            //checks whats in use
            if (m_CrystalCenterDac != null && m_CrystalPullDac != null && m_CrystalSymmetryDac != null)
            {
                // Only an active crystal prefilter is refreshed right away, and the route and gain
                // DAC are not recomputed because the filter selection has not changed.
                if (Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalWide)
                {
                    m_CrystalCenterDac.CurrentDacValue = m_wideXtalTune;
                    m_CrystalPullDac.CurrentDacValue = m_wideXtalPull;
                    m_CrystalSymmetryDac.CurrentDacValue = m_wideXtalSymmetry;
                    m_PrefilterBandWidthInHz = m_wideXtalMeasuredBandWidth;
                }
                else if (Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalNarrow)
                {

                    m_CrystalCenterDac.CurrentDacValue = m_narrowXtalTune;
                    m_CrystalPullDac.CurrentDacValue = m_narrowXtalPull;
                    m_CrystalSymmetryDac.CurrentDacValue = m_narrowXtalSymmetry;
                    m_PrefilterBandWidthInHz = m_narrowXtalMeasuredBandWidth;
                }
            }
        }

        /// <summary>
        /// For AifMainGainAdjustDac.cal file:
        /// Process a row changed event, which will update the variable gain DAC maps
        /// and apply the new setting if it belongs to the current route.
        /// </summary>
        public virtual void AifMainGainAdjustDacRowChanged(object sender, CalFileChangedEventArgs e)
        {
            bool updateAifVarGain = false;

            int index = e.Index;
            if (index <= 0)
            {
                // Skip row zero; it provides the column header labels
                return;
            }

            double newValue = e.Value;
            int key = 0;

            // Each case builds the map key for one of the eleven named route trios and notes
            // whether that trio is the current one. Rows 1 to 11 and 12 to 22 list the trios in
            // the same order: moderate BW with crystal narrow, crystal wide, LC narrow, LC wide
            // and bypass prefilter, then SAW with those five, then the all-wide trio.
            switch (index)
            {
                case 1:
                case 12:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW,
                                                                    AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalNarrow,
                                                                    AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);

                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW
                        && Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalNarrow
                        && AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        updateAifVarGain = true;
                    }

                    break;
                case 2:
                case 13:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW,
                                                                    AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalWide,
                                                                    AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);

                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW
                        && Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalWide
                        && AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        updateAifVarGain = true;
                    }

                    break;
                case 3:
                case 14:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW,
                                                                    AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCNarrow,
                                                                    AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);

                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW
                        && Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCNarrow
                        && AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        updateAifVarGain = true;
                    }

                    break;
                case 4:
                case 15:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW,
                                                                    AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCWide,
                                                                    AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);

                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW
                        && Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCWide
                        && AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        updateAifVarGain = true;
                    }

                    break;
                case 5:
                case 16:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW,
                                                                   AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass,
                                                                   AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);

                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW
                        && Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass
                        && AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        updateAifVarGain = true;
                    }
                    break;
                case 6:
                case 17:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw,
                                                                   AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalNarrow,
                                                                   AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);

                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw
                        && Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalNarrow
                        && AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        updateAifVarGain = true;
                    }
                    break;
                case 7:
                case 18:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw,
                                                                   AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalWide,
                                                                   AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);


                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw
                        && Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalWide
                        && AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        updateAifVarGain = true;
                    }
                    break;
                case 8:
                case 19:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw,
                                                                   AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCNarrow,
                                                                   AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);


                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw
                        && Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCNarrow
                        && AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        updateAifVarGain = true;
                    }
                    break;
                case 9:
                case 20:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw,
                                                                   AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCWide,
                                                                   AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);

                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw
                        && Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCWide
                        && AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        updateAifVarGain = true;
                    }
                    break;
                case 10:
                case 21:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw,
                                                                   AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass,
                                                                   AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);

                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw
                        && Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass
                        && AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        updateAifVarGain = true;
                    }
                    break;
                case 11:
                case 22:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass,
                                                                   AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass,
                                                                   AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterWide);

                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass
                        && Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass
                        && AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterWide)
                    {
                        updateAifVarGain = true;
                    }
                    break;
                // The high dither rows 23 to 33 repeat the same trio order as rows 1 to 11.
                case 23:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW,
                                                                    AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalNarrow,
                                                                    AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);

                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW
                        && Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalNarrow
                        && AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        updateAifVarGain = true;
                    }

                    break;
                case 24:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW,
                                                                    AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalWide,
                                                                    AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);

                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW
                        && Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalWide
                        && AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        updateAifVarGain = true;
                    }

                    break;
                case 25:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW,
                                                                    AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCNarrow,
                                                                    AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);

                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW
                        && Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCNarrow
                        && AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        updateAifVarGain = true;
                    }

                    break;
                case 26:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW,
                                                                    AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCWide,
                                                                    AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);

                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW
                        && Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCWide
                        && AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        updateAifVarGain = true;
                    }

                    break;
                case 27:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW,
                                                                   AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass,
                                                                   AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);

                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW
                        && Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass
                        && AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        updateAifVarGain = true;
                    }
                    break;
                case 28:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw,
                                                                   AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalNarrow,
                                                                   AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);


                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw
                        && Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalNarrow
                        && AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        updateAifVarGain = true;
                    }
                    break;
                case 29:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw,
                                                                   AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalWide,
                                                                   AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);


                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw
                        && Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalWide
                        && AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        updateAifVarGain = true;
                    }
                    break;
                case 30:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw,
                                                                   AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCNarrow,
                                                                   AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);


                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw
                        && Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCNarrow
                        && AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        updateAifVarGain = true;
                    }
                    break;
                case 31:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw,
                                                                   AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCWide,
                                                                   AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);

                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw
                        && Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCWide
                        && AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        updateAifVarGain = true;
                    }
                    break;
                case 32:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw,
                                                                   AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass,
                                                                   AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);

                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw
                        && Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass
                        && AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        updateAifVarGain = true;
                    }
                    break;
                case 33:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass,
                                                                   AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass,
                                                                   AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterWide);

                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass
                        && Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass
                        && AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterWide)
                    {
                        updateAifVarGain = true;
                    }
                    break;
            }


            // The row range chooses the map: 1 to 11 low, 12 to 22 auto, 23 to 33 high. Row 12,
            // for example, stores into the auto map under the moderate BW, crystal narrow, narrow
            // anti-alias key. A row past 33 matches no case and no range, so nothing is stored.
            if (index >= 1 && index <= 11)
            {
                // Low dither
                m_DitherLowVariableGainDacMap[key] = (int)newValue;
            }
            else if (index >= 12 && index <= 22)
            {
                // Auto dither
                m_DitherAutoVariableGainDacMap[key] = (int)newValue;
            }
            else if (index >= 23 && index <= 33)
            {
                // High dither
                m_DitherHighVariableGainDacMap[key] = (int)newValue;
            }

            // Check for application of variable gain change.
            if (updateAifVarGain)
            {
                // The refresh runs whenever the row's trio is the current one, whichever map the
                // row went to. SetAifVarGainDac reads the map for the current dither mode, so a
                // row for another mode leaves the latch as that mode's map already had it.
                SetAifVarGainDac();
            }
        }

        /// <summary>
        /// For the AifPrefilterThreeDBMinimumWidth.cal file:
        /// Process a row changed event, which will update the member variables for the prefilter
        /// bypass, wide LC, narrow LC, wide crystal and narrow crystal bandwidth threshold
        /// respectively.
        /// </summary>
        private void AifPrefilterThreeDBMinimumWidthRowChanged(object sender, CalFileChangedEventArgs e)
        {
            if (e.Index <= 0)
            {
                // Skip row zero; it provides the column header labels
                return;
            }

            // Rows 1 to 5 set the narrow crystal, wide crystal, narrow LC, wide LC and bypass
            // thresholds, and other rows are ignored. The active prefilter is not re-evaluated, so
            // a new threshold affects only later bandwidth requests and previews.
            int index = e.Index;
            double newValue = e.Value;

            //sets value
            switch (index)
            {
                case 5:
                    m_prefilterBypassThresholdBandWidth = newValue;
                    break;
                case 4:
                    m_wideLCThresholdBandWidth = newValue;
                    break;
                case 3:
                    m_narrowLCThresholdBandWidth = newValue;
                    break;
                case 2:
                    m_wideXtalThresholdBandWidth = newValue;
                    break;
                case 1:
                    m_narrowXtalThresholdBandWidth = newValue;
                    break;
            }     
            
        }
        
        #endregion        
    }
}
