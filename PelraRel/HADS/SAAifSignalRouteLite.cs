/*
 * Drives the analog IF signal path: it turns requested routes and measurement settings into IF
 * filter, prefilter and anti-alias filter selections, switches the wideband output, and loads a
 * variable-gain DAC code chosen by the current filter combination and dither mode. Bind must run
 * first, because it subscribes to calibration file events and looks up the hardware objects the
 * setters later use. Init then pushes a default state with m_sync raised, so every setter writes
 * even when its value is unchanged. Calibration rows arriving through
 * AifMainGainAdjustDacRowChanged fill two dictionaries, one per dither state, keyed by filter
 * combination. SetAifVarGainDac reads them back, and SetAifSignalRouteState derives the reported
 * route from the filter selections.
 */
namespace HADS
{
    using PelraRel.Physics;
    using PelraRel.Physics.Logging;
    using PelraRel.SAPhysics.AlignData;
    using PelraRel.SAPhysics.AlignData.CalFiles;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    /// <summary>
    /// Keeps only dither-on and dither-off DAC tables; ADCDitherHighAvailable reports false, and a
    /// DITHER_HIGH mode is served from the dither-on table in SetAifVarGainDac.
    /// </summary>
    public class SAAifSignalRouteLite : SAAifSignalRoute
    {
        public Latch AIFControlAllLatch;
        public Latch AIFATTControlLatch;
        public Latch AIFImageFilterSwitchLatch;
        public Latch AIFAliasFilterSwitchLatch;
        public Latch AIFStepGainLatch;
        public Latch AIFTestLEDLatch;
        public Latch AIFAddLEDLatch;
        public Latch AIFWBOutSwitchLatch;
        public Latch RFSwitchAllLatch;

        /// <summary>
        /// Variable-gain hardware found by Bind under the name "AifVarGain". It stays null if the
        /// lookup fails or the object is not a Gain, and then SetAifVarGainDac writes nothing.
        /// </summary>
        private Gain m_AifVarGain;
        /// <summary>
        /// Last applied wideband output selection. Until Init runs it holds the enum default,
        /// WBOutEnabled (value 0), although no switch has been moved yet.
        /// </summary>
        private AifWBOutSelectEnum m_AifWBOut;
        /// <summary>
        /// DAC codes taken from calibration rows 1 to 11, keyed by AssembleVarGainMapKey of an IF
        /// filter, prefilter and anti-alias filter trio; used when dither is on or high.
        /// </summary>
        private Dictionary<int, int> m_DitherOnVariableGainDacMap;
        /// <summary>
        /// DAC codes from rows 12 to 22, using the same keys as the dither-on map; used for every
        /// dither mode other than DITHER_ON and DITHER_HIGH.
        /// </summary>
        private Dictionary<int, int> m_DitherOffVariableGainDacMap;

        /// <summary>
        /// Caches the value list of each route enum, starts both DAC maps empty and zeroes the gain
        /// adjust; no hardware is touched until Bind.
        /// </summary>
        public SAAifSignalRouteLite()
        {
            PhysicsTrace.Trace(TraceEventType.Information, "Constructing SAAifSignalRouteLite object");

            m_ArrIFInputRouteSelect = (AifSignalRouteEnums.IFInputRouteSelectEnum[])Enum.GetValues(typeof(AifSignalRouteEnums.IFInputRouteSelectEnum));
            m_ArrIFCalSignalLevel = (AifSignalRouteEnums.IFCalSignalLevelSelectEnum[])Enum.GetValues(typeof(AifSignalRouteEnums.IFCalSignalLevelSelectEnum));
            m_ArrAntiAliasFilter = (AifSignalRouteEnums.AntiAliasFilterSelectEnum[])Enum.GetValues(typeof(AifSignalRouteEnums.AntiAliasFilterSelectEnum));
            m_ArrIFFilter = (AifSignalRouteEnums.IFFilterSelectEnum[])Enum.GetValues(typeof(AifSignalRouteEnums.IFFilterSelectEnum));
            m_ArrPrefilter = (AifSignalRouteEnums.PrefilterSelectEnum[])Enum.GetValues(typeof(AifSignalRouteEnums.PrefilterSelectEnum));
            m_ArrAifSignalRoute = (AifSignalRouteEnums.AifSignalRouteSelectEnum[])Enum.GetValues(typeof(AifSignalRouteEnums.AifSignalRouteSelectEnum));
            m_ArrStepGain = (AifSignalRouteEnums.StepGainSelectEnum[])Enum.GetValues(typeof(AifSignalRouteEnums.StepGainSelectEnum));
            m_DitherOnVariableGainDacMap = new Dictionary<int, int>();
            m_DitherOffVariableGainDacMap = new Dictionary<int, int>();
            m_IFGainAdjust = 0.0;
        }

        /// <summary>
        /// Choosing a calibration input route also arms the matching alignment sequence on the
        /// sequence generator.
        /// </summary>
        public override AifSignalRouteEnums.IFInputRouteSelectEnum IFInputRoute
        {
            set
            {
                // The m_sync term lets Init push the route through even when the stored route
                // already equals the request.
                if (value != m_IFInputRoute || m_sync)
                {
                    // With no bound sequence generator the route is still recorded below, but no
                    // alignment sequence is armed or disarmed.
                    if (m_SequenceGenerator != null)
                    {
                        // Each calibration route sets its own sequence type and then enables it.
                        // UserInput and any unlisted value only disable the generator, so its
                        // previous sequence type stays selected.
                        switch (value)
                        {
                            case (AifSignalRouteEnums.IFInputRouteSelectEnum.IF22pt5MHzCWCal):
                                m_SequenceGenerator.AlignmentSequence = AlignmentSequenceGenerator.AlignmentSequenceTypes.CW22pt5MHzSignal;
                                m_SequenceGenerator.EnableAlignmentSequence = true;
                                break;
                            case (AifSignalRouteEnums.IFInputRouteSelectEnum.IFLCWideCombCal):
                                m_SequenceGenerator.AlignmentSequence = AlignmentSequenceGenerator.AlignmentSequenceTypes.AifLCWideCombAlignmentSeq;
                                m_SequenceGenerator.EnableAlignmentSequence = true;
                                break;
                            case (AifSignalRouteEnums.IFInputRouteSelectEnum.IFLCNarrowCombCal):
                                m_SequenceGenerator.AlignmentSequence = AlignmentSequenceGenerator.AlignmentSequenceTypes.AifLCNarrowCombAlignmentSeq;
                                m_SequenceGenerator.EnableAlignmentSequence = true;
                                break;
                            case (AifSignalRouteEnums.IFInputRouteSelectEnum.IFXtalWideCombCal):
                                m_SequenceGenerator.AlignmentSequence = AlignmentSequenceGenerator.AlignmentSequenceTypes.AifXtalWideCombAlignmentSeq;
                                m_SequenceGenerator.EnableAlignmentSequence = true;
                                break;
                            case (AifSignalRouteEnums.IFInputRouteSelectEnum.IFXtalNarrowCombCal):
                                m_SequenceGenerator.AlignmentSequence = AlignmentSequenceGenerator.AlignmentSequenceTypes.AifXtalNarrowCombAlignmentSeq;
                                m_SequenceGenerator.EnableAlignmentSequence = true;
                                break;
                            case (AifSignalRouteEnums.IFInputRouteSelectEnum.IFXtalWideSymmetryCombCal):
                                m_SequenceGenerator.AlignmentSequence = AlignmentSequenceGenerator.AlignmentSequenceTypes.AifXtalWideSymmetryCombAlignmentSeq;
                                m_SequenceGenerator.EnableAlignmentSequence = true;
                                break;
                            case (AifSignalRouteEnums.IFInputRouteSelectEnum.IFXtalNarrowSymmetryCombCal):
                                m_SequenceGenerator.AlignmentSequence = AlignmentSequenceGenerator.AlignmentSequenceTypes.AifXtalNarrowSymmetryCombAlignmentSeq;
                                m_SequenceGenerator.EnableAlignmentSequence = true;
                                break;
                            case (AifSignalRouteEnums.IFInputRouteSelectEnum.UserInput):
                            default:
                                m_SequenceGenerator.EnableAlignmentSequence = false;
                                break;
                        }
                    }
                    // Stored after the generator step and outside the null check, so the getter
                    // reports the request even when no generator is bound.
                    m_IFInputRoute = value;
                }
            }

            get
            {
                return m_IFInputRoute;
            }
        }

        /// <summary>
        /// Each named route stands for a fixed filter trio, and every case here sets the prefilter
        /// to bypass. For example, AcprFft gives SAW IF filter, bypassed prefilter and narrow
        /// anti-alias filter, while NarrowBandSwept4 swaps the SAW for the moderate-bandwidth
        /// filter.
        /// </summary>
        public override AifSignalRouteEnums.AifSignalRouteSelectEnum AifSignalRoute
        {
            set
            {
                // Same gating as IFInputRoute: a repeated value is ignored unless m_sync is set.
                if (value != m_AifSignalRoute || m_sync)
                {
                    switch (value)
                    {
                        // The filter properties are assigned before m_AifSignalRoute, so the
                        // requested route is the last value this setter writes to the field.
                        case (AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept1):
                            IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw;
                            Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass;
                            AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept1;
                            break;
                        case (AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept2):
                            IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw;
                            Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass;
                            AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept2;
                            break;
                        case (AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept3):
                            IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw;
                            Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass;
                            AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept3;
                            break;
                        case (AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept4):
                            // NarrowBandSwept4 and NarrowBandDemod are the only narrow routes that
                            // use the moderate-bandwidth IF filter instead of the SAW.
                            IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW;
                            Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass;
                            AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept4;
                            break;
                        case (AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandDemod):
                            IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW;
                            Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass;
                            AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandDemod;
                            break;
                        case (AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprSweptNarrow):
                            IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw;
                            Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass;
                            AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprSweptNarrow;
                            break;
                        case (AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprSwept):
                            IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw;
                            Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass;
                            AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprSwept;
                            break;
                        case (AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprFft):
                            IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw;
                            Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass;
                            AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprFft;
                            break;
                        case (AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprFftWide):
                            IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw;
                            Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass;
                            AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprFftWide;
                            break;
                        case (AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprBypass):
                            IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw;
                            Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass;
                            AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprBypass;
                            break;
                        // WideBandDemod is the only named route with the IF filter bypassed and
                        // the wide anti-alias filter.
                        case (AifSignalRouteEnums.AifSignalRouteSelectEnum.WideBandDemod):
                            IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass;
                            Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass;
                            AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterWide;
                            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.WideBandDemod;
                            break;
                        // An unrecognised value still selects the wideband trio, but the route is
                        // recorded as AifSignalRouteInvalid.
                        default:
                            IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass;
                            Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass;
                            AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterWide;
                            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.AifSignalRouteInvalid;
                            break;
                    }
                }
            }

            get
            {
                return m_AifSignalRoute;
            }
        }

        /// <summary>
        /// Opens or closes the anti-aliasing filter switch, then re-derives the route and reloads
        /// the variable-gain DAC.
        /// </summary>
        public AifWBOutSelectEnum AifWBOut
        {
            get
            {
                return m_AifWBOut;
            }

            set
            {
                if (value != m_AifWBOut || m_sync)
                {
                    // m_AntiAliasingFilterSwitch is dereferenced without a null check, so Bind
                    // must already have found the AntiAliasingFilterSwitch hardware.
                    switch (value)
                    {
                        case (AifWBOutSelectEnum.WBOutEnabled):
                            m_AntiAliasingFilterSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                            break;
                        // WBOutDisabled and any unlisted value leave the switch open.
                        case (AifWBOutSelectEnum.WBOutDisabled):
                        default:
                            m_AntiAliasingFilterSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                            break;
                    }
                    // The value is stored before the two calls below. Route state is re-derived
                    // first, then the DAC code is reloaded for the current filter trio and dither
                    // mode.
                    m_AifWBOut = value;
                    SetAifSignalRouteState();
                    SetAifVarGainDac();
                }
            }
        }

        /// <summary>
        /// HighDither unavailable.
        /// </summary>
        public override bool ADCDitherHighAvailable { get { return false; } }

        /// <summary>
        /// Every lookup uses 'as', so missing or wrongly typed hardware leaves the field null
        /// instead of throwing. Each call to Bind adds another event subscription, so calling it
        /// twice runs each handler twice per change.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            // Subscribe to main IF amp calibration file changes if available
            var cf = AlignDataFactory.Instance.GetCalFile("AifMainGainAdjustDac") as BasicCalFile;
            if (cf != null)
            {
                cf.ItemChanged += AifMainGainAdjustDacRowChanged;
            }

            cf = AlignDataFactory.Instance.GetCalFile("AnalogIfPathDelays") as BasicCalFile;
            if (cf != null)
            {
                cf.ItemChanged += AnalogIfPathDelaysRowChanged;
            }

            cf = AlignDataFactory.Instance.GetCalFile("AnalogIfPathRFBurstTriggerDelays") as BasicCalFile;
            if (cf != null)
            {
                cf.ItemChanged += AnalogIfPathRFBurstTriggerDelaysRowChanged;
            }

            // IFFilterLatch may be null, and in that case it is not bound.
            if (IFFilterLatch != null)
                IFFilterLatch.Bind(hwMgr);

            // These fields are read later by the setters and by SetupIFSignalPath without null
            // checks, except m_SequenceGenerator and m_AifVarGain.
            m_AntiAliasingFilterSwitch = hwMgr.GetHardware("AntiAliasingFilterSwitch") as BasicSwitch;
            m_AifVarAtten = hwMgr.GetHardware("AifVarAttenuator") as Gain;
            m_AifVarGain = hwMgr.GetHardware("AifVarGain") as Gain;
            m_AifStepGain = hwMgr.GetHardware("AifStepGain") as Gain;
            m_SequenceGenerator = hwMgr.GetHardware("SequenceGenerator") as AlignmentSequenceGenerator;
            m_AdcDither = hwMgr.GetHardware("AdcDither") as SigAcq.AdcDither;
        }

        /// <summary>
        /// Raising m_sync forces each setter through its body. The order matters: the signal route
        /// sets the filters, and AifWBOut then re-derives the route and loads the DAC code from
        /// those filters. Clearing m_sync afterwards restores the skip-if-unchanged behaviour.
        /// </summary>
        public override void Init()
        {
            m_sync = true;
            IFInputRoute = AifSignalRouteEnums.IFInputRouteSelectEnum.UserInput;
            IFCalSignalLevel = AifSignalRouteEnums.IFCalSignalLevelSelectEnum.IFCalSignalLow;
            // If the filter setters store the WideBandDemod trio, the derivation run by AifWBOut
            // below gives back WideBandDemod.
            AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.WideBandDemod;
            AifWBOut = AifWBOutSelectEnum.WBOutDisabled;
            m_sync = false;
        }

        /// <summary>
        /// Set up the analog IF signal path to input the IF signal properly into the ADC
        /// !!!Notice!!!
        /// Please ensure ifPath has been calibrated with correct Xtal before using this function.
        /// </summary>
        /// <param name="ifPath"> A valid IF path is selected may be factory default or hw default or user default.</param>
        /// <param name="aifConfig">Aif signal path configuration</param>
        public override void SetupIFSignalPath(IFPathSelection ifPath, AIFSignalRouteConfig aifConfig)
        {
            // Needs Bind to have set m_AdcDither. The dither mode is a preview computed from the
            // requested mode and IF bandwidth, and SetAifVarGainDac later uses it to pick a DAC
            // table.
            AifDitherMode = m_AdcDither.PreviewDitherMode(aifConfig.DitherMode, aifConfig.IFBW);
            m_currentIFBWInHz = aifConfig.IFBW;
            // The step gain takes what it can of the requested IF gain, and the remainder is kept
            // as m_IFGainAdjust. For example, a 20 dB request with the step gain reporting 18 dB
            // leaves an adjust of 2 dB.
            SetStepGain(aifConfig.IFGain);
            m_IFGainAdjust = aifConfig.IFGain - m_AifStepGain.CurrentValueInDB;
            // With the wide maximum enabled, the IF filter is bypassed and the wide anti-alias
            // filter is used. Neither branch changes the prefilter.
            if (GetIFWideMaxEnabled(aifConfig.IFBW, aifConfig.IFWide, aifConfig.EMCTimeDomainMode))
            {
                IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass;
                AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterWide;
            }
            else
            {
                // The ACP filter request forces the SAW whatever the bandwidth. Otherwise
                // bandwidths up to and including 30 kHz take the SAW, and anything wider takes the
                // moderate-bandwidth filter (30.0E3 gives SAW, 30.1E3 gives moderate).
                if (aifConfig.IFACPFilter)
                {
                    IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw;
                }
                else
                {
                    if (aifConfig.IFBW <= 30.0E3) IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw;
                    else IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW;
                }
                // When a period trigger, a frame gate or a frame period sync is in use, a SAW
                // chosen only by bandwidth is replaced with the moderate-bandwidth filter. A SAW
                // forced by the ACP filter is kept. For example, 10 kHz IFBW with PERIOD_TRIGGER
                // and no ACP filter ends on the moderate-bandwidth filter. The test reads IFFilter
                // back through its getter.
                if ((aifConfig.TriggerSourceSetting == TriggerSource.PERIOD_TRIGGER ||
                    aifConfig.GateTrigSource == GateSource.FRAME_TRIGGER || 
                    aifConfig.PeriodTrigSyncSource == PeriodTrigSyncSource.FRAME_TRIGGER) && IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw && !aifConfig.IFACPFilter)
                {
                    IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW;
                }
                // Every path that is not wide maximum uses the narrow anti-alias filter.
                AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
            }
        }

        /// <summary>
        /// Returns 0.0 for any requested bandwidth.
        /// </summary>
        public override double GetPrefilterBWThreshold(double requestedPrefilterBW)
        {
            return 0.0;
        }

        public override void WriteCurrentSetupToFile(string filename)
        {
        }
        #region CalfileChangedEvent

        /// <summary>
        /// Maps a changed calibration row to a filter-trio key and stores its value as a DAC code.
        /// Rows n and n+11 share a trio: rows 1 to 11 go to the dither-on map and rows 12 to 22 go
        /// to the dither-off map. For example, row 14 with value 812.7 stores 812, because the cast
        /// truncates toward zero, under the moderate-bandwidth/LC-narrow/narrow key in the
        /// dither-off map.
        /// </summary>
        public override void AifMainGainAdjustDacRowChanged(object sender, CalFileChangedEventArgs e)
        {
            bool triggerSetup = false;
            int index = e.Index;
            // Row 0 and negative indexes are ignored entirely.
            if (index <= 0) return;
            double value = e.Value;

            // Indexes above 22 keep key 0, but they are never stored, because both range checks
            // below exclude them.
            int key = 0;
            switch (index)
            {
                case 1:
                case 12://Rev1.0
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW, AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalNarrow,
                        AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);
                    // Each case also marks whether the changed row describes the trio in use now,
                    // so the hardware is updated at once only for the live configuration.
                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW &&
                        Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalNarrow &&
                        AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        triggerSetup = true;
                    }
                    break;
                case 2:
                case 13://Rev1.0
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW, AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalWide,
                        AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);
                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW &&
                        Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalWide &&
                        AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        triggerSetup = true;
                    }
                    break;
                case 3:
                case 14:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW, AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCNarrow,
                        AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);
                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW &&
                        Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCNarrow &&
                        AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        triggerSetup = true;
                    }
                    break;
                case 4:
                case 15:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW, AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCWide,
                        AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);
                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW &&
                        Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCWide &&
                        AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        triggerSetup = true;
                    }
                    break;
                case 5:
                case 16:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW, AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass,
                        AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);
                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW &&
                        Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass &&
                        AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        triggerSetup = true;
                    }
                    break;
                // Rows 6 to 10 and 17 to 21 repeat the five prefilter choices of rows 1 to 5, with
                // the SAW in place of the moderate-bandwidth IF filter.
                case 6:
                case 17:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw, AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalNarrow, AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);
                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw &&
                        Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalNarrow &&
                        AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        triggerSetup = true;
                    }
                    break;
                case 7:
                case 18:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw, AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalWide, AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);
                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw &&
                        Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterCrystalWide &&
                        AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        triggerSetup = true;
                    }
                    break;
                case 8:
                case 19:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw, AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCNarrow, AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);
                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw &&
                        Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCNarrow &&
                        AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        triggerSetup = true;
                    }
                    break;
                case 9:
                case 20:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw, AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCWide, AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);
                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw &&
                        Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterLCWide &&
                        AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        triggerSetup = true;
                    }
                    break;
                case 10:
                case 21:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw, AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass, AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);
                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw &&
                        Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass &&
                        AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                    {
                        triggerSetup = true;
                    }
                    break;
                // Rows 11 and 22 hold the single wideband trio: bypassed IF filter, bypassed
                // prefilter and wide anti-alias filter.
                case 11:
                case 22:
                    key = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass, AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass, AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterWide);
                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass &&
                        Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass &&
                        AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterWide)
                    {
                        triggerSetup = true;
                    }
                    break;
                default:
                    break;
            }

            // Indexing into the dictionary adds a new key or overwrites an existing one, so a
            // later row for the same trio replaces the earlier code.
            if (index >= 1 && index <= 11)
            {
                m_DitherOnVariableGainDacMap[key] = (int)value;
            }
            else if (index >= 12 && index <= 22)
            {
                m_DitherOffVariableGainDacMap[key] = (int)value;
            }

            // SetAifVarGainDac picks its table by the current dither mode, not by the row's range.
            // A dither-off row that matches the live trio therefore re-applies the dither-on code
            // while dither is on.
            if (triggerSetup)
            {
                SetAifVarGainDac();
            }
        }

        #endregion

        /// <summary>
        /// Looks up the DAC code for the current filter trio in the table chosen by dither mode and
        /// writes it to the variable-gain latch. If the key is absent or the gain hardware is null,
        /// nothing is written and the previous latch value stays.
        /// </summary>
        public override void SetAifVarGainDac()
        {
            bool valid = false;
            int value = 0;
            var key = AssembleVarGainMapKey(IFFilter, Prefilter, AntiAliasFilter);
            // DITHER_HIGH shares the dither-on table. Every other mode, including any unlisted
            // one, reads the dither-off table.
            if (AifDitherMode == ADCDitherMode.DITHER_ON || AifDitherMode == ADCDitherMode.DITHER_HIGH)
            {
                if (m_DitherOnVariableGainDacMap.ContainsKey(key))
                {
                    value = m_DitherOnVariableGainDacMap[key];
                    valid = true;
                }
            }
            else
            {
                if (m_DitherOffVariableGainDacMap.ContainsKey(key))
                {
                    value = m_DitherOffVariableGainDacMap[key];
                    valid = true;
                }
            }
            if (valid)
            {
                if (m_AifVarGain != null)
                {
                    m_AifVarGain.SetLatchValue(value);
                }
            }
        }

        /// <summary>
        /// Rebuilds the reported route from the filter selections, so a route requested through
        /// AifSignalRoute can be replaced here. The wide anti-alias filter with IF filter and
        /// prefilter both bypassed gives WideBandDemod. Otherwise the moderate-bandwidth IF filter
        /// gives NarrowBandDemod, the SAW gives AcprBypass, and any other combination stays
        /// Invalid.
        /// </summary>
        protected override void SetAifSignalRouteState()
        {
            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.AifSignalRouteInvalid;
            // The wide branch also requires both bypasses, while the narrow branch ignores the
            // prefilter. So SAW with LC-narrow prefilter and narrow anti-alias filter still
            // reports AcprBypass, and a NarrowBandSwept1 request reads back as AcprBypass once
            // AifWBOut is changed.
            if (m_AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterWide)
            {
                if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass &&
                    Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass)
                {
                    m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.WideBandDemod;
                }

            }
            else
            {
                if (m_IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW)
                {
                    m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandDemod;
                }
                else if (m_IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw)
                {
                    m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprBypass;
                }
            }
        }

        /// <summary>
        /// WBOutEnabled is the first member (value 0) and is therefore the default of any
        /// unassigned field of this type.
        /// </summary>
        public enum AifWBOutSelectEnum
        {
            WBOutEnabled,
            WBOutDisabled,
        };
    }
}
