/*
 * Holds the settings that a flatness and noise correction pass needs: signal-route switches,
 * attenuation, sweep segments and per-band preamp state. It also turns sweep segments into
 * frequency-response bands. Assigning SweepSegments rebuilds the flatness bands, their parallel
 * preamp flag and mode lists and the segment lookup table, and writes per-band preamp gains into
 * the noise correction parameters. Assigning RfPreselectorSweepSegments afterwards builds the RF
 * preselector filter bands from those parallel lists. The SetFlatnessGain and SetRfPreselector
 * methods fold measured bucket gains into each segment's minimum and maximum flatness loss, and
 * SetFlatnessVariationPerSegment turns those into per-band variation values. Many property setters
 * write one value both to the route config and to the noise correction parameters, so the two stay
 * in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using PelraRel.Physics;

namespace Roles
{
    /// <summary>
    /// This object holds the RF configuration settings needed to retrieve RF flatness correction data from the 
    /// instrument hardware.
    /// </summary>
    public class CompensatorConfiguration
    {
        // The preselected mixing route. No MixFreqBandRouteSelectEnum member means it, and a new member
        // would change the names the enum's values print as (Synthesizer.MapBandEnumToBandNumber reads
        // them), so it is a value outside the enum's, chosen here.
        private const HADS.MixFreqBandRouteSelectEnum PreselectorBand = (HADS.MixFreqBandRouteSelectEnum)98;

        /// <summary>
        /// Route settings object created once in the constructor and never replaced. The
        /// attenuation, coupling, preselector, IF type and input properties read and write its
        /// fields directly, and CopyFrom copies into it rather than swapping in the source's
        /// object, so any reference a caller took through FlatnessSignalRouteConfiguration stays
        /// current.
        /// </summary>
        private PelraRel.SAPhysics.AlignData.FlatnessSignalRouteConfig m_FlatnessSignalRouteConfig;
        
        /// <summary>
        /// Replaced outright by the property setter. CopyFrom instead clears the existing list and
        /// refills it with the source's entries, so after a copy both instances hold the same
        /// component objects.
        /// </summary>
        private List<CompensationComponents> m_CompensationComponents;
        
        /// <summary>
        /// Indexed by the integer values of the two enums. The constructor sizes it from their
        /// value counts and sets every cell true, and SetCompensatorState changes one cell at a
        /// time.
        /// </summary>
        bool[,] m_CompensatorState;    // dimensions: HADS.CompensatorListTypes.last and CompensatorListImplementationTypes.last
        /// <summary>
        /// CopyFrom replaces this with a shallow clone of the source's table, so the table is new
        /// but its keys and values are shared.
        /// </summary>
        Hashtable m_SavedCompensatorState;

        /// <summary>
        /// Segments of the current sweep. It starts as a fixed-size one-element array whose only
        /// entry is null, which is why PreselectorSegments checks the first entry for null. Both
        /// SweepSegments and RfPreselectorSweepSegments replace it, and the gain methods below
        /// update its entries in place.
        /// </summary>
        private IList <HADS.SweepSegmentInfo> m_SweepSegments;
        private HADS.SweepSegmentInfo m_CurrentSweepSegment;

        private HADS.CorrectionVector m_Flatness;
        /// <summary>
        /// One entry per run of consecutive segments that share a mixing route and software
        /// preselection state. m_PreampSettings and m_PreampModes hold one entry per band at the
        /// same index, and RfPreselectorSweepSegments reads all three lists by that shared index.
        /// </summary>
        private List <HADS.FreqRespBand> m_FlatnessBands;
        /// <summary>
        /// True when the band's preamp mode selects the first-stage preamp, that is High,
        /// HighByPassSwitch, HighLowNoise or Auto; false for Off and LowNoise.
        /// </summary>
        private List<bool> m_PreampSettings;
        private List<HADS.DataBucket> m_BucketList;

        private bool m_ValidFlatnessData;
        private bool m_ForceFlatnessRetrieval;

        private RFCorrectionValues m_RfCorrections;
        private bool m_StoreHardwareCorrections;
        private int m_SequenceStep;
        private double m_ExternalAttenuationSetting;
        private bool m_EmiDetectorsEnabled;
        private int m_DataAmount; // Number of buckets or time points taken
        private double m_Span;
        private double m_SweepTime;

        private double m_CenterFrequency;
        private double m_FirstIfFrequency;
        private double m_CableIfLossFrontPanel;
        private PelraRel.SAPhysics.ExternalMixing.MixerSelection m_MixerID;

		private PelraRel.Physics.HWAccListSweepInfo[] m_HwAcceleratedListSweepConfiguration;


        /// <summary>
        /// Receives per-band preamp gains from the SweepSegments setter and mirrored values from
        /// many property setters. It is created in the constructor and after that only refilled in
        /// place by CopyFrom, so the reference returned by NoiseCorrectionParameters stays valid
        /// for the life of this instance.
        /// </summary>
        private HADS.NoiseCorrectionCompensatorParams m_NoiseCorrectionParameters;
        
        private bool m_NoiseCorrectionEnabled;
        private bool m_ComputeNoiseFactor;
        private bool m_NoiseFactorBucketsRequested;
        /// <summary>
        /// The four BBIQ arrays start with two entries each. CopyFrom reallocates an array only
        /// when the source's length differs, then copies the elements, so the two instances never
        /// share these arrays.
        /// </summary>
        PelraRel.SAPhysics.BBIQ.InputModeEnum[] m_BbiqInputMode;        
        private Double[] m_BbiqGainRange;
        private Double[] m_BbiqSkew;
        private Double[] m_BbiqExternalAttenuation;
        private bool m_BbiqAdcDirect;
        private bool m_BbiqLowFrequencyAnalyzerScaling;
        /// <summary>
        /// Untyped list of HADS.RFPreselFreqRespBand objects: first one entry per active RF
        /// preselector segment in segment order, then notBanded entries derived from qualifying
        /// flatness bands. SetRfPreselectorMinMaxGainPerFilter and
        /// SetRfPreselectorFilterForDirectConversion step through it by counting active segments,
        /// so they depend on that order.
        /// </summary>
        private ArrayList m_RfPreselectorFlatnessFilterBands;
        private List <HADS.CorrectionCoefficient> m_RfPreselectorRBandCompensationFactors;
        /// <summary>
        /// One preamp flag per entry of m_RfPreselectorFlatnessFilterBands, at the same index.
        /// </summary>
        private List<bool> m_RfPreselectorPreampSettings;


        private PelraRel.Physics.RFPresel_CalPathEnum m_RfPreselectorCalibrationSignalSetting;
        private double m_RfPreselectorTunedFrequency;
        private double m_RfPreselectorDDSFrequency;
        private PelraRel.Physics.RFPresel_Filter_Selection m_RfPreselectorFilterSelected;
        private HADS.RFPreselNoiseCorrectionCompensatorParams m_RfPreselectorNoiseCorrectionParameters;

        private string[] m_ExtAmpCorIDs;
        private Guid[] m_ExternalCombCalibrationCorrections;
        private bool m_UseExternalSwitchBox;

        private PelraRel.Physics.ExternalSignalInput m_ExternalRxInSwitch;
        private bool m_ExternalRxPreampOn;
        private bool m_ExtendIfFlatness;
        private PelraRel.SAPhysics.AlignData.CalFiles.DoublyFlatnessCalRow[] m_DoublyFlatnessData;
        private HADS.PeakAndPreselAdjust m_DoublyUsePeak;
        private bool m_ExternalUsbPreampOn;
        private int m_TDSDataAmount;
        private double m_TDSFFTSpan;
        private HADS.AIFSignalRouteConfig.DualIFConfiguration m_DualIFSetting;
        private bool m_SpectralInversion;
        private bool m_LoDitheringEnabled;
        private PelraRel.Physics.AbortHandler m_AbortHandler;

        //these are used to optimize the way we find segment boundaries for each
        //point to be measured. 
        private HADS.SweepSegmentLookupTable m_SegmentLookupTable;
        
        #region MM
        private PelraRel.SAPhysics.MMRXInputDigitizer.GainRangeSetting m_MMRXInputDigitizerGainSetting;
        private int m_MMRXInputNumPoints;
        private int m_MMRXInputActualDecimation;
        private int m_MMRXInputFlatnessAcquisitionPoints;
        private int m_MMRXInputFFTSize;
        private int m_MMRXInputFFTFilterMSize;        
        private bool m_MMRXInputAcquisitionSigLow;
        private bool m_MMRXInputDigitizerDCCoupled;
        #endregion
        /// <summary>
        /// Chooses between two gain tables in the preamp switches of both segment setters. The
        /// gains are computed at the moment the segments are assigned, so this flag has to be set
        /// before SweepSegments or RfPreselectorSweepSegments is assigned for it to take effect.
        /// </summary>
        private bool m_LowNoiseInputSwitchSupported;
        /// <summary>
        /// Preamp mode of each flatness band, parallel to m_FlatnessBands and m_PreampSettings;
        /// RfPreselectorSweepSegments reads it by band index to pick the RF preselector gains.
        /// </summary>
        private List<PelraRel.Physics.PreAmpMode> m_PreampModes;

        private double m_PrefilterBW = 0;

        // -- For Software Preselection Mode --
        private HADS.SoftwarePreselectionType m_currentSoftwarePreselectionType = HADS.SoftwarePreselectionType.OFF;

        // -- For Image Protect Mode --
        private PelraRel.Physics.ImageProtectMode m_currentImageProtectMode = PelraRel.Physics.ImageProtectMode.OFF;
        
        /// <summary>
        /// Starts with every compensator enabled, empty band lists, zeroed frequencies, spans and
        /// attenuations, a single null segment, and fixed MM digitizer defaults. Field initializers
        /// have already set the software preselection and image protect modes to OFF before this
        /// body runs.
        /// </summary>
        public CompensatorConfiguration()
        {
            // create the 2d array of compensator buttons and set true
            // array is of dimensions CompensatorListTypes x Implementations last
            Array typeValues = Enum.GetValues(typeof(HADS.CompensatorListTypes));
            Array implementationValues = Enum.GetValues(typeof(HADS.CompensatorListImplementationTypes));
            // The grid is sized by value counts, so indexing it with an enum value cast to int
            // works only when the enum values run from 0 upward without gaps.
            m_CompensatorState = new bool[typeValues.Length, implementationValues.Length];
            for (int i=0; i < typeValues.Length; i++)
            {
                for (int j=0; j < implementationValues.Length; j++)
                {
                    m_CompensatorState[i, j] = true;
                }
            }
            
            m_CompensationComponents = new List <CompensationComponents>();
            m_SavedCompensatorState = new Hashtable();
            // A fixed-size one-element array holding null until a real segment list is assigned;
            // PreselectorSegments returns null for it.
            m_SweepSegments = new HADS.SweepSegmentInfo[1];
            m_CurrentSweepSegment = new HADS.SweepSegmentInfo();
            m_FlatnessBands = new List <HADS.FreqRespBand>();
            m_PreampSettings = new List<bool>();
            
            m_Flatness = new HADS.CorrectionVector();
            m_RfCorrections = new RFCorrectionValues();

            m_BucketList = new List <HADS.DataBucket>();

            // This object and the two noise parameter objects below must exist before the property
            // assignments that follow, because those setters write straight into
            // m_FlatnessSignalRouteConfig and m_NoiseCorrectionParameters, and
            // RfPreselectorSecondInputSelected writes into
            // m_RfPreselectorNoiseCorrectionParameters.
            m_FlatnessSignalRouteConfig = new PelraRel.SAPhysics.AlignData.FlatnessSignalRouteConfig();

            m_NoiseCorrectionParameters = new HADS.NoiseCorrectionCompensatorParams();
            m_RfPreselectorNoiseCorrectionParameters = new HADS.RFPreselNoiseCorrectionCompensatorParams(); // This object inherits from NoiseCorrectioncompensatorParams

            m_ValidFlatnessData = false;
            m_ForceFlatnessRetrieval = false;
            m_StoreHardwareCorrections = false;

            m_SequenceStep = 0;
            // These go through the properties rather than the fields so the route config and the
            // noise correction parameters both receive the same initial values.
            MechanicalAttenuationSetting = 0;
            ElectronicAttenuationSetting = 0;
            AutoFeGainEnabled = false;
            AutoFeGainSetting = 0;
            m_ExternalAttenuationSetting = 0.0;
            MechanicalAttenuationBypassEnabled = false;
            ElectronicAttenuationEnabled = false;
            LowBandSwitchBypassEnabled = false;
            DCCouplingEnabled = false;
            PreselectorEnabled = false;
            LowNoisePreampEnabled = false;
            m_EmiDetectorsEnabled = false;
            m_DataAmount = 0;
            m_Span = 0.0;
            m_SweepTime = 0.0;
            m_CenterFrequency = 0.0;
            IfType = PelraRel.Physics.IFTypes.CENTER_IF;
            m_FirstIfFrequency = 0.0;
            SignalInput = PelraRel.Physics.SignalInput.RF_INPUT;
            m_CableIfLossFrontPanel = 0.0;
            m_MixerID = PelraRel.SAPhysics.ExternalMixing.MixerSelection.MixerA;
            m_HwAcceleratedListSweepConfiguration = null;

            m_NoiseCorrectionEnabled = false;
            m_ComputeNoiseFactor = false;
            m_NoiseFactorBucketsRequested = false;

            m_BbiqGainRange = new Double[2];
            m_BbiqSkew = new Double[2];
            m_BbiqExternalAttenuation = new Double[2];
            m_BbiqInputMode = new PelraRel.SAPhysics.BBIQ.InputModeEnum[2];
            m_BbiqAdcDirect = false;
            m_BbiqLowFrequencyAnalyzerScaling = false;

            m_RfPreselectorFlatnessFilterBands = new System.Collections.ArrayList();
            m_RfPreselectorRBandCompensationFactors = new List<HADS.CorrectionCoefficient>();
            m_RfPreselectorPreampSettings = new List<bool>();

            RfPreselectorEnabled = false;
            RfPreselectorSecondInputSelected = false;
            // Only the band's enumerated value is stored inside the route config; the getter wraps
            // it in a new object on each read.
            RfPreselectorFilterPathSetting = new HADS.RFPreselectorBand(RFPresel_BandLockEnum.notBanded);
            m_RfPreselectorCalibrationSignalSetting = RFPresel_CalPathEnum.Ant;
            m_RfPreselectorTunedFrequency = 0.0;
            m_RfPreselectorDDSFrequency = 0.0;
            m_RfPreselectorFilterSelected = PelraRel.Physics.RFPresel_Filter_Selection.getBandLock; 

            m_ExtAmpCorIDs = null;
            m_ExternalCombCalibrationCorrections = null;
            m_UseExternalSwitchBox = false;
            m_ExternalRxInSwitch = PelraRel.Physics.ExternalSignalInput.ExtMixer;
            m_ExternalRxPreampOn = false;
            m_ExtendIfFlatness = false;
            m_ExternalUsbPreampOn = false;
            m_TDSFFTSpan = 0.0;
            m_TDSDataAmount = 0;
            m_DualIFSetting = HADS.AIFSignalRouteConfig.DualIFConfiguration.NA_SINGLE_IF;
            ExtAmpTriggerCorrection = 0.0;
            m_SpectralInversion = true;
            m_LoDitheringEnabled = false;
            m_AbortHandler = null;
            // Empty until SweepSegments is assigned. GetHarmonicMixingBand and the non-accelerated
            // path of SetFlatnessGainPerSegment query it by frequency.
            m_SegmentLookupTable = new HADS.SweepSegmentLookupTable();

            #region MM
            m_MMRXInputDigitizerGainSetting = PelraRel.SAPhysics.MMRXInputDigitizer.GainRangeSetting.MM_RF_GAIN_RANGE_0_ADC_GAIN_MINUS_12_DB;

            m_MMRXInputNumPoints = 1024;
            m_MMRXInputActualDecimation = 1;
            m_MMRXInputFlatnessAcquisitionPoints = 0;
            m_MMRXInputFFTSize = 8192;
            m_MMRXInputFFTFilterMSize = 1000;
            m_MMRXInputAcquisitionSigLow = false;
            m_MMRXInputDigitizerDCCoupled = false;            
            #endregion
            m_LowNoiseInputSwitchSupported = false;
            m_PreampModes = new List<PelraRel.Physics.PreAmpMode>();
        }

        /// <summary>
        /// No setter: callers change the object's fields, and CopyFrom copies into it in place.
        /// </summary>
        public PelraRel.SAPhysics.AlignData.FlatnessSignalRouteConfig FlatnessSignalRouteConfiguration { get { return m_FlatnessSignalRouteConfig; } }

        public PelraRel.Physics.ImageProtectMode CurrentImageProtectMode
        {
            // Reset to OFF by ClearFlatnessParameters and copied by CopyFrom; nothing in this
            // class reads it otherwise.
            get { return m_currentImageProtectMode; }
            set { m_currentImageProtectMode = value; }
        }

        public HADS.SoftwarePreselectionType CurrentSoftwarePreselectionType
        {
            // Separate from the per-segment SoftwarePreselectionState that the SweepSegments
            // setter compares when deciding whether to merge segments into one band.
            get { return m_currentSoftwarePreselectionType; }
            set { m_currentSoftwarePreselectionType = value; }
        }

        /// <summary>
        /// Returns the live grid, so callers can read or change cells directly as well as through
        /// SetCompensatorState.
        /// </summary>
        public bool[,] CompensatorState
        {
            get { return m_CompensatorState; }
        }

        // use this property to enable compensators
        public List<CompensationComponents> CompensationComponents
        {
            // Replacing the list drops the old one; CopyFrom instead clears and refills whatever
            // list is held here.
            get { return m_CompensationComponents; }
            set { m_CompensationComponents = value; }
        }

        public Hashtable SavedCompensatorState
        {
            get { return m_SavedCompensatorState; }
            set { m_SavedCompensatorState = value; }
        }

        public IList <HADS.SweepSegmentInfo> SweepSegments
        {
            // Returns the live list. Changing entries through it does not rebuild the bands,
            // parallel lists or lookup table, which happens only when a list is assigned.
            get { return m_SweepSegments; }
            // Rebuilds, from the new segment list, the flatness bands with their parallel preamp
            // flag and mode lists, the lookup table, DataAmount and the per-band preamp gains in
            // m_NoiseCorrectionParameters. The gains depend on m_LowNoiseInputSwitchSupported, the
            // time-domain test reads SweptMode, and the band edges depend on Span, TDSDataAmount
            // and EmiDetectorsEnabled, so all of those should be set before assigning segments.
            // Assigning null throws on the lookup table or the loop.
            set 
            { 
                m_SweepSegments = value;
                
                // The three lists are emptied together so that index i in each one refers to the
                // same flatness band once the loop below refills them.
                m_FlatnessBands.Clear();
                m_PreampSettings.Clear();
                m_PreampModes.Clear();
                
                // The lookup table receives the segments themselves; the epsilon shifts at the end
                // of this setter only touch the separate FreqRespBand objects built here.
                m_SegmentLookupTable.SetSegments(m_SweepSegments);
                
                // With EMI detectors on, the existing DataAmount is kept and the loop adds nothing
                // to it; otherwise it restarts at 0 and sums NBuckets over non-retrace segments.
                // Example: segments of 401 and 200 buckets plus one retrace segment give 601.
                m_DataAmount = (m_EmiDetectorsEnabled == true ? m_DataAmount :0);

                bool bTimeDomainDetectorAcquisition = false;

                // Time and FFTCoupledCalculated acquisition count as time-domain here: the first
                // band is widened by half the span, DataAmount may fall back to TDSDataAmount, and
                // the quarter-bucket narrowing at the end is replaced by a 4 Hz widening.
                if ((m_NoiseCorrectionParameters.SweptMode == PelraRel.Physics.AcquisitionType.Time) ||
                    (m_NoiseCorrectionParameters.SweptMode == PelraRel.Physics.AcquisitionType.FFTCoupledCalculated))
                {
                    bTimeDomainDetectorAcquisition = true;
                }

                // always the first band, so -99 is a dummy until we get the value
                HADS.MixFreqBandRouteSelectEnum lastMixingBand = (HADS.MixFreqBandRouteSelectEnum) (-99);
                // This is not updated when the first segment is handled, so it stays OFF until a
                // later segment opens a new band; a second segment whose state is anything other
                // than OFF therefore starts its own band even on the same route.
                HADS.SoftwarePreselectionType lastSoftwarePreselectionState = HADS.SoftwarePreselectionType.OFF;
                
                // Consecutive segments that share route and preselection state merge into one band
                // whose Stop is extended; any change opens a new band. Example: routes A, A, B
                // give two bands, the first running from segment 0's start to segment 1's stop and
                // the second covering segment 2.
                for (int i=0; i < m_SweepSegments.Count; i++)
                {
                    // we don't want to add additional points for the retrace segments in bucket
                    // hardware acceleration, since the bucket hardware doesn't retrace
                    if (!m_SweepSegments[i].BucketRetraceSegment)
                    {
                        m_DataAmount += (m_EmiDetectorsEnabled == true ? 0 : m_SweepSegments[i].NBuckets);
                    }
                    

                    // The first segment always opens a band, since there is nothing yet to compare
                    // it with.
                    if (i == 0)
                    {
                        double start, stop;
                        // EMI detector segments use their detector range instead of the sweep
                        // range for the band edges.
                        if (m_SweepSegments[i].EMIDetector)
                        {
                            start = m_SweepSegments[i].EMIDetectorStart;
                            stop = m_SweepSegments[i].EMIDetectorStop;
                        }
                        else
                        {
                            start = m_SweepSegments[i].StartFreq;
                            // A hardware list sweep with more than one entry opens its band as a
                            // single point at StartFreq; a later segment on the same route and
                            // state can still extend its Stop.
                            stop = (((m_SweepSegments[i].HWAccListSweep != null) && (m_SweepSegments[i].HWAccListSweep.Count > 1)) 
                                ? m_SweepSegments[i].StartFreq : m_SweepSegments[i].StopFreq);
                        }
                       
                        lastMixingBand = m_SweepSegments[i].MixFreqBandRoute;
                        if (bTimeDomainDetectorAcquisition)
                        {
                            // For TD, the MMRX does need some extra capture time to get stable flatness data, so don't clear.
                            m_DataAmount = ((m_DataAmount == 0) ? m_TDSDataAmount : m_DataAmount);
                            // Widens the first band by half the span on each side. Example: Span
                            // 10 MHz turns a 1 GHz to 1.1 GHz band into 995 MHz to 1.105 GHz.
                            start -= (m_Span/2.0);
                            stop += (m_Span/2.0);
                        }

                        PelraRel.Physics.UserSweepTypeEnum mixerMode;
                        int ifFreq;
                        // Gives the segment's sweep type with an IF value of 0, or HIGH_SIDE with
                        // -1 when the index has no segment.
                        GetMixModeAndIFFreq(i, lastMixingBand, out mixerMode, out ifFreq);

                        m_FlatnessBands.Add(new HADS.FreqRespBand(lastMixingBand, start, stop,
                                                             mixerMode, ifFreq ));

                        // Added here, in step with the band just appended, so that
                        // RfPreselectorSweepSegments can read the mode by band index.
                        m_PreampModes.Add(m_SweepSegments[i].PreAmpModeSetting.Mode);

                        // Each case appends the preamp flag and writes both the preamp gain and
                        // the low-noise preamp gain for the band's route. Only this first-segment
                        // Off case can give 20, when the segment's RF preselector preamp is on and
                        // the route is PreselectorBand; the later-segment Off case below always
                        // gives 0.
                        switch (m_SweepSegments[i].PreAmpModeSetting.Mode)
                        {
                                //Off = 0, //< The first stage preamp is disabled, the low noise input switch is disabled.
                            case PelraRel.Physics.PreAmpMode.Off:
                                m_PreampSettings.Add(false);
                                if (m_SweepSegments[i].RfPreselPreAmpState == true && lastMixingBand == PreselectorBand)
                                {
                                    m_NoiseCorrectionParameters.SetPreampGain(lastMixingBand, 20);
                                }
                                else
                                {
                                    m_NoiseCorrectionParameters.SetPreampGain(lastMixingBand, 0);
                                }
                                m_NoiseCorrectionParameters.SetLowNoisePreampGain(lastMixingBand, 0);                                
                                break;

                                //High = 1, //< The first stage preamp is selected, the low noise input switch is disabled.
                                //HighByPassSwitch = 2 //< The first stage preamp is selected, the low noise input switch is selected (i.e. bypassed).
                            case PelraRel.Physics.PreAmpMode.High:
                            case PelraRel.Physics.PreAmpMode.HighByPassSwitch:
                                m_PreampSettings.Add(true);
                                // Direct conversion and PreselectorBand get 20; every other route
                                // gets 35 without the low-noise input switch or 28 with it, and
                                // the low-noise gain is 0 in all three.
                                if (lastMixingBand == HADS.MixFreqBandRouteSelectEnum.DirectConversionBand)
                                {
                                    m_NoiseCorrectionParameters.SetPreampGain(lastMixingBand, 20);
                                    
                                }
                                else if (lastMixingBand == PreselectorBand)
                                {
                                    m_NoiseCorrectionParameters.SetPreampGain(lastMixingBand, 20);
                                }
                                else
                                {
                                    if (!m_LowNoiseInputSwitchSupported)
                                    {
                                        m_NoiseCorrectionParameters.SetPreampGain(lastMixingBand, 35);
                                    }
                                    else
                                    {
                                        m_NoiseCorrectionParameters.SetPreampGain(lastMixingBand, 28);
                                    }
                                }
                                m_NoiseCorrectionParameters.SetLowNoisePreampGain(lastMixingBand, 0);
                                break;

                                //LowNoise = 3, //< The preamp is deselected, the low noise input switch is selected.
                            case PelraRel.Physics.PreAmpMode.LowNoise:
                                m_PreampSettings.Add(false);
                                m_NoiseCorrectionParameters.SetPreampGain(lastMixingBand, 0);
                                // The preamp gain is 0 and the low-noise gain is 18 on every route
                                // when the switch is supported, or 0 when it is not.
                                if (m_LowNoiseInputSwitchSupported)
                                {
                                    if (lastMixingBand == HADS.MixFreqBandRouteSelectEnum.DirectConversionBand)
                                    {
                                        m_NoiseCorrectionParameters.SetLowNoisePreampGain(lastMixingBand, 18);
                                    }
                                    else if (lastMixingBand == PreselectorBand)
                                    {
                                        m_NoiseCorrectionParameters.SetLowNoisePreampGain(lastMixingBand, 18);
                                    }
                                    else
                                    {
                                        m_NoiseCorrectionParameters.SetLowNoisePreampGain(lastMixingBand, 18);
                                    }
                                }
                                else
                                {
                                    m_NoiseCorrectionParameters.SetLowNoisePreampGain(lastMixingBand, 0);
                                }
                                break;

                                //HighLowNoise = 4, //< The first stage preamp and the low noise input switch are selected.
                                //Auto = 5
                            case PelraRel.Physics.PreAmpMode.HighLowNoise:
                            case PelraRel.Physics.PreAmpMode.Auto:
                                m_PreampSettings.Add(true);
                                // With the switch: preamp gain 0 on direct conversion and
                                // PreselectorBand, 17 on other routes, and low-noise gain 18 on
                                // all. Without it both gains are 0, even though the preamp flag
                                // appended above is true.
                                if (m_LowNoiseInputSwitchSupported)
                                {
                                    if (lastMixingBand == HADS.MixFreqBandRouteSelectEnum.DirectConversionBand)
                                    {
                                        m_NoiseCorrectionParameters.SetPreampGain(lastMixingBand, 0);
                                        m_NoiseCorrectionParameters.SetLowNoisePreampGain(lastMixingBand, 18);
                                    }
                                    else if (lastMixingBand == PreselectorBand)
                                    {
                                        m_NoiseCorrectionParameters.SetPreampGain(lastMixingBand, 0);
                                        m_NoiseCorrectionParameters.SetLowNoisePreampGain(lastMixingBand, 18);
                                    }
                                    else
                                    {
                                        m_NoiseCorrectionParameters.SetPreampGain(lastMixingBand, 17);
                                        m_NoiseCorrectionParameters.SetLowNoisePreampGain(lastMixingBand, 18);
                                    }
                                }
                                else
                                {
                                    m_NoiseCorrectionParameters.SetPreampGain(lastMixingBand, 0);
                                    m_NoiseCorrectionParameters.SetLowNoisePreampGain(lastMixingBand, 0);
                                }
                                break;

                        }

                    }
                    else
                    {
                        // A new band starts when either the mixing route or the segment's software
                        // preselection state differs from the band being built.
                        if ((m_SweepSegments[i].MixFreqBandRoute != lastMixingBand) ||
                            (m_SweepSegments[i].SoftwarePreselectionState != lastSoftwarePreselectionState))
                        {
                            double start, stop;
                            if (m_SweepSegments[i].EMIDetector)
                            {
                                start = m_SweepSegments[i].EMIDetectorStart;
                                stop = m_SweepSegments[i].EMIDetectorStop;
                            }
                            else
                            {
                                start = m_SweepSegments[i].StartFreq;
                                // Unlike the first segment, a hardware list sweep here still uses
                                // StopFreq, and no time-domain half-span widening is applied.
                                stop = m_SweepSegments[i].StopFreq;
                            }

                            lastMixingBand = m_SweepSegments[i].MixFreqBandRoute;
                            lastSoftwarePreselectionState = m_SweepSegments[i].SoftwarePreselectionState;

                            PelraRel.Physics.UserSweepTypeEnum mixerMode;
                            int ifFreq;
                            GetMixModeAndIFFreq(i, lastMixingBand, out mixerMode, out ifFreq);

                            m_FlatnessBands.Add(new HADS.FreqRespBand(lastMixingBand, start, stop, 
                                mixerMode, ifFreq));

                            m_PreampModes.Add(m_SweepSegments[i].PreAmpModeSetting.Mode);

                            // Same gain rules as for the first segment, except that Off always
                            // gives 0 preamp gain regardless of the RF preselector preamp state.
                            switch (m_SweepSegments[i].PreAmpModeSetting.Mode)
                            {                                    
                                case PelraRel.Physics.PreAmpMode.Off:
                                    m_PreampSettings.Add(false);
                                    m_NoiseCorrectionParameters.SetPreampGain(lastMixingBand, 0);
                                    m_NoiseCorrectionParameters.SetLowNoisePreampGain(lastMixingBand, 0);                                    
                                    break;

                                case PelraRel.Physics.PreAmpMode.High:
                                case PelraRel.Physics.PreAmpMode.HighByPassSwitch:
                                    m_PreampSettings.Add(true);
                                    if (lastMixingBand == HADS.MixFreqBandRouteSelectEnum.DirectConversionBand)
                                    {
                                        m_NoiseCorrectionParameters.SetPreampGain(lastMixingBand, 20);
                                    }
                                    else if (lastMixingBand == PreselectorBand)
                                    {
                                        m_NoiseCorrectionParameters.SetPreampGain(lastMixingBand, 20);
                                    }
                                    else
                                    {
                                        if (!m_LowNoiseInputSwitchSupported)
                                        {
                                            m_NoiseCorrectionParameters.SetPreampGain(lastMixingBand, 35);
                                        }
                                        else
                                        {
                                            m_NoiseCorrectionParameters.SetPreampGain(lastMixingBand, 28);
                                        }
                                    }
                                    m_NoiseCorrectionParameters.SetLowNoisePreampGain(lastMixingBand, 0);
                                    break;

                                case PelraRel.Physics.PreAmpMode.LowNoise:
                                    m_PreampSettings.Add(false);
                                    m_NoiseCorrectionParameters.SetPreampGain(lastMixingBand, 0);
                                    if (m_LowNoiseInputSwitchSupported)
                                    {
                                        if (lastMixingBand == HADS.MixFreqBandRouteSelectEnum.DirectConversionBand)
                                        {
                                            m_NoiseCorrectionParameters.SetLowNoisePreampGain(lastMixingBand, 18);

                                        }
                                        else if (lastMixingBand == PreselectorBand)
                                        {
                                            m_NoiseCorrectionParameters.SetLowNoisePreampGain(lastMixingBand, 18);
                                        }
                                        else
                                        {
                                            m_NoiseCorrectionParameters.SetLowNoisePreampGain(lastMixingBand, 18);
                                        }
                                    }
                                    else
                                    {
                                        m_NoiseCorrectionParameters.SetLowNoisePreampGain(lastMixingBand, 0);
                                    }
                                    break;

                                case PelraRel.Physics.PreAmpMode.HighLowNoise:
                                case PelraRel.Physics.PreAmpMode.Auto:
                                    m_PreampSettings.Add(true);
                                    if (m_LowNoiseInputSwitchSupported)
                                    {
                                        if (lastMixingBand == HADS.MixFreqBandRouteSelectEnum.DirectConversionBand)
                                        {
                                            m_NoiseCorrectionParameters.SetPreampGain(lastMixingBand, 0);
                                            m_NoiseCorrectionParameters.SetLowNoisePreampGain(lastMixingBand, 18);
                                        }
                                        else if (lastMixingBand == PreselectorBand)
                                        {
                                            m_NoiseCorrectionParameters.SetPreampGain(lastMixingBand, 0);
                                            m_NoiseCorrectionParameters.SetLowNoisePreampGain(lastMixingBand, 18);
                                        }
                                        else
                                        {
                                            m_NoiseCorrectionParameters.SetPreampGain(lastMixingBand, 17);
                                            m_NoiseCorrectionParameters.SetLowNoisePreampGain(lastMixingBand, 18);
                                        }
                                    }
                                    else
                                    {
                                        m_NoiseCorrectionParameters.SetPreampGain(lastMixingBand, 0);
                                        m_NoiseCorrectionParameters.SetLowNoisePreampGain(lastMixingBand, 0);
                                    }
                                    break;

                            }
                        }
                        else
                        {
                            // FreqRespBand is a reference type (it is initialised to null
                            // elsewhere in this class), so setting Stop changes the band stored in
                            // the list. StopFreq is used even for EMI detector segments.
                            HADS.FreqRespBand freqRespBand = m_FlatnessBands[m_FlatnessBands.Count - 1];
                            freqRespBand.Stop = m_SweepSegments[i].StopFreq;
                        }
                    }
                }
                
                // Move start and stop frequency an epsilon within bucket. If segment start and stop (middle of a bucket) is the same as
                // the integrator filter center frequency (+/- 0.01%) it's a divide by zero.
                double spanPerBucket = BucketSpan;
                // Epsilon is a quarter of a bucket. Example: Span 1 MHz and DataAmount 1001 give
                // BucketSpan 1 kHz and epsilon 250 Hz, so each band is narrowed by 250 Hz at both
                // ends. BucketSpan reads the DataAmount computed in the loop above, so this must
                // come after it.
                double epsilon = (spanPerBucket / 2.0) * (0.5d);	// move memory +/- 50% of the bucket span to denote it eliminates problems with
                                                                // device characterizations and adjustments going off the measured band and for frequencies
                                                                // that don't fall exactly on the device characterization.
                // This +/- epsillon of a bucket in span should never affect flatness as filters have certain skirt widths and a given
                // bucket is not affected by the one next to it unless the filter is arrow.
                epsilon = bTimeDomainDetectorAcquisition ? 0.0 : epsilon;
                // Reached for time-domain acquisition, or for a zero span. Setting -4 turns the
                // narrowing below into a widening of 4 Hz at each end.
                if (epsilon == 0.0)
                {
                    // If we don't fill in a sweep time later, ensure a minimum bucket overlap.
                    epsilon = -4*(1.0); // 4Hz bucket spacing if we don't have an actual sweep time yet, i.e. under FPGA control.
                }

                // Applied once per band after all merging, so a merged band is moved only at its
                // outer edges and the boundaries between merged segments are untouched.
                for (int i = 0; i < m_FlatnessBands.Count; i++)
                {
                    HADS.FreqRespBand freqRespBand = m_FlatnessBands[i];
                    /* The branch expansion to be +/- 25 MHz made sense when atennuator usage was predictable and there
                     * were only two options minimum or special, so the sweep advanced to get the flatness correction over 
                     * the atenuator boundary.  As TEM switches, Atenuators, and Prese;ector Filters band limits moved frequency
                     * the flatness correction had to advance twice to get the values of attenuation.  This dual advancte 
                     * was also wrong since the boundary is the second hah of the Atenuator cell.  The proper way to look up
                     * is the previous value and not advance at all.  Extra times calling a flatness correction routine is 
                     * a waste of time downloading the AutoTune Run file, and data aquisition.
                     */

                    // In terms of FPGA trigger issues in bucket-acc. sweeps, we might not be able to settle this issue once and for all here
                    // because the epsilon used here is denominated in terms of non-existing bucket spacing information.
                    // Assume that this issue can be pushed a bit further ahead until a sweep time is provided, as this will help us setup all the bucket-acc. sweep parameters correctly.
                    
                    freqRespBand.Start += epsilon;
                    freqRespBand.Stop -= epsilon; 
                }
            }
        }

        public HADS.SweepSegmentInfo CurrentSweepSegment
        {
            get { return m_CurrentSweepSegment; }
            set { m_CurrentSweepSegment = value; }
        }

        public HADS.SweepSegmentLookupTable SegmentLookupTable { get { return m_SegmentLookupTable; } }

        /// <summary>
        /// Returns the first segment's preselector list, or null when no list is set, the list is
        /// empty or its first entry is null, as in a fresh instance.
        /// </summary>
        public ArrayList PreselectorSegments
        {
            get
            {
                ArrayList preselSegments = null;
                if ((m_SweepSegments != null) && (m_SweepSegments.Count > 0) && (m_SweepSegments[0] != null))
                {
                    preselSegments = m_SweepSegments[0].PreselectorSegments;
                }

                return preselSegments;
            }
        }
        
        /// <summary>
        /// Replaced by reference; CopyFrom makes both instances share the source's vector.
        /// </summary>
        public HADS.CorrectionVector Flatness
        {
            get { return m_Flatness; }
            set { m_Flatness = value; }
        }

        public PelraRel.SAPhysics.AlignData.CalFiles.DoublyFlatnessCalRow[] DoublyFlatnessData
        {
            get { return m_DoublyFlatnessData; }
            set { m_DoublyFlatnessData = value; }
        }

        public HADS.PeakAndPreselAdjust DoublyUsePeak
        {
            get { return m_DoublyUsePeak; }
            set { m_DoublyUsePeak = value; }
        }

        /// <summary>
        /// Returns the live list; adding or removing entries through it breaks the index alignment
        /// with PreampSettings and the preamp modes that RfPreselectorSweepSegments relies on.
        /// </summary>
        public IList <HADS.FreqRespBand> FlatnessBands { get { return m_FlatnessBands; } }
        public List<bool> PreampSettings { get { return m_PreampSettings; } }

        public List <HADS.DataBucket> BucketList
        {
            get { return m_BucketList; }
            set { m_BucketList = value; }
        }

        public bool ValidFlatnessData
        {
            get { return m_ValidFlatnessData; }
            set { m_ValidFlatnessData = value; }
        }

        public bool ForceFlatnessRetrieval
        {
            get { return m_ForceFlatnessRetrieval; }
            set { m_ForceFlatnessRetrieval = value; }
        }

        public RFCorrectionValues RfCorrections
        {
            get { return m_RfCorrections; }
            set { m_RfCorrections = value; }
        }

        public bool StoreHardwareCorrections
        {
            get { return m_StoreHardwareCorrections; }
            set { m_StoreHardwareCorrections = value; }
        }
        
        public int SequenceStep
        {
            get { return m_SequenceStep; }
            set { m_SequenceStep = value; }
        }
#region Signal Path Properties
        /// <summary>
        /// Also copied into the noise correction parameters, so the route config and the noise
        /// model see the same mechanical attenuation.
        /// </summary>
        public int MechanicalAttenuationSetting
        {
            get { return m_FlatnessSignalRouteConfig.MAttenSetting; }
            set { m_FlatnessSignalRouteConfig.MAttenSetting = value; m_NoiseCorrectionParameters.MechAttenSetting = value; }
        }

        public int ElectronicAttenuationSetting
        {
            get { return m_FlatnessSignalRouteConfig.EAttenSetting; }
            set { m_FlatnessSignalRouteConfig.EAttenSetting = value; m_NoiseCorrectionParameters.EAttenSetting = value; }
        }

        public double ExternalAttenuationSetting
        {
            get { return m_ExternalAttenuationSetting; }
            set { m_ExternalAttenuationSetting = value; }
        }

        /// <summary>
        /// Unlike the attenuation value, the bypass flag is stored only in the route config and is
        /// not passed to the noise correction parameters.
        /// </summary>
        public bool MechanicalAttenuationBypassEnabled
        {
            get { return m_FlatnessSignalRouteConfig.MechAttenBypass; }
            set { m_FlatnessSignalRouteConfig.MechAttenBypass = value; }
        }
        
        /// <summary>
        /// Mirrored into the noise correction parameters as EAttenState.
        /// </summary>
        public bool ElectronicAttenuationEnabled
        {
            get { return m_FlatnessSignalRouteConfig.EAtten; }
            set { m_FlatnessSignalRouteConfig.EAtten = value; m_NoiseCorrectionParameters.EAttenState = value; }
        }

        public bool AutoFeGainEnabled
        {
            get { return m_FlatnessSignalRouteConfig.AutoFeGainMode; }
            set { m_FlatnessSignalRouteConfig.AutoFeGainMode = value; }
        }

        public int AutoFeGainSetting
        {
            get { return m_FlatnessSignalRouteConfig.AutoFeGain; }
            set { m_FlatnessSignalRouteConfig.AutoFeGain = value; }
        }

        /// <summary>
        /// Mirrored into the noise correction parameters, which keep their own LowBandSwitchOff
        /// flag.
        /// </summary>
        public bool LowBandSwitchBypassEnabled
        {
            get { return m_FlatnessSignalRouteConfig.LowBandSwitchOff; }
            set { m_FlatnessSignalRouteConfig.LowBandSwitchOff = value; m_NoiseCorrectionParameters.LowBandSwitchOff = value; }
        }
        
        /// <summary>
        /// Held only by the noise correction parameters; nothing is kept in the route config.
        /// </summary>
        public PelraRel.Physics.ADCDitherMode ADCDither
        {
            get { return m_NoiseCorrectionParameters.ADCDither; }
            set { m_NoiseCorrectionParameters.ADCDither = value; }
        }


        /// <summary>
        /// Mirrored into the noise correction parameters as DCCoupled.
        /// </summary>
        public bool DCCouplingEnabled
        {
            get { return m_FlatnessSignalRouteConfig.DCCoupling; }
            set { m_FlatnessSignalRouteConfig.DCCoupling = value; m_NoiseCorrectionParameters.DCCoupled = value; }
        }

        /// <summary>
        /// Mirrored into the noise correction parameters as PreSelectorState. This is separate from
        /// RfPreselectorEnabled, which is stored in the route config as RfPreselected.
        /// </summary>
        public bool PreselectorEnabled
        {
            get { return m_FlatnessSignalRouteConfig.Presel; }
            set { m_FlatnessSignalRouteConfig.Presel = value; m_NoiseCorrectionParameters.PreSelectorState = value; }
        }

        public bool PreselectorAbsent
        {
            get { return m_FlatnessSignalRouteConfig.PreselectorAbsent; }
            set { m_FlatnessSignalRouteConfig.PreselectorAbsent = value; }
        }

        /// <summary>
        /// Stored only in the route config.
        /// </summary>
        public bool LowNoisePreampEnabled
        {
            get { return m_FlatnessSignalRouteConfig.UlnpEnabled; }
            set { m_FlatnessSignalRouteConfig.UlnpEnabled = value; }
        }

#endregion
        /// <summary>
        /// Changes how the SweepSegments setter computes DataAmount: when true, the existing amount
        /// is kept and no bucket counts are added, so set it before assigning segments.
        /// </summary>
        public bool EmiDetectorsEnabled
        {
            get { return m_EmiDetectorsEnabled; }
            set { m_EmiDetectorsEnabled = value; }
        }

        /// <summary>
        /// Overwritten by the SweepSegments setter unless EMI detectors are on; BucketSpan divides
        /// the span by it.
        /// </summary>
        public int DataAmount
        {
            get { return m_DataAmount; }
            set { m_DataAmount = value; }
        }

        /// <summary>
        /// Also copied into the noise parameters. Span feeds BucketSpan, StartFrequency and
        /// StopFrequency, and the band edges computed when segments are assigned.
        /// </summary>
        public double Span
        {
            get { return m_Span; }
            set { m_Span = value; m_NoiseCorrectionParameters.Span = value; }
        }

        /// <summary>
        /// Span divided by the number of gaps between points. Example: Span 10 MHz and DataAmount
        /// 1001 give 10 kHz; with 0 or 1 points there is no gap, and the whole span is returned.
        /// </summary>
        public double BucketSpan
        {
            get 
            { 
                if (m_DataAmount > 1)
                {
                    return m_Span / (m_DataAmount - 1);
                }
                else
                {
                    return m_Span;
                }
            }
        }

        /// <summary>
        /// Mirrored into the noise correction parameters.
        /// </summary>
        public double SweepTime
        {
            get { return m_SweepTime; }
            set { m_SweepTime = value; m_NoiseCorrectionParameters.SweepTime = value; }
        }

        public double CenterFrequency
        {
            get { return m_CenterFrequency; }
            set { m_CenterFrequency = value; }
        }

        /// <summary>
        /// Derived from center and span on each read. Example: center 1 GHz and span 10 MHz give a
        /// 995 MHz start and a 1.005 GHz stop.
        /// </summary>
        public double StartFrequency
        {
            get { return m_CenterFrequency - (m_Span / 2); }
        }

        public double StopFrequency
        {
            get { return m_CenterFrequency + (m_Span / 2); }
        }

        public PelraRel.Physics.IFTypes IfType
        {
            get { return m_FlatnessSignalRouteConfig.IfType; }
            set { m_FlatnessSignalRouteConfig.IfType = value; m_NoiseCorrectionParameters.IFType = value;}
        }

        public double FirstIfFrequency
        {
            get { return m_FirstIfFrequency; }
            set { m_FirstIfFrequency = value; }
        }

        public PelraRel.Physics.SignalInput SignalInput
        {
            get { return m_FlatnessSignalRouteConfig.Port; }
            set { m_FlatnessSignalRouteConfig.Port = value; m_NoiseCorrectionParameters.SignalInput = value; }
        }

        public double CableIfLossFrontPanel
        {
            get { return m_CableIfLossFrontPanel; }
            set { m_CableIfLossFrontPanel = value; }
        }

        public PelraRel.SAPhysics.ExternalMixing.MixerSelection MixerID
        {
            get { return m_MixerID; }
            set { m_MixerID = value; }
        }

		public PelraRel.Physics.HWAccListSweepInfo[] HwAcceleratedListSweepConfiguration
		{
			get { return m_HwAcceleratedListSweepConfiguration; }
			set { m_HwAcceleratedListSweepConfiguration = value; }
		}
		
		/// <summary>
		/// Read-only reference: the object is created once and is changed in place by property
		/// setters, the SweepSegments setter and CopyFrom.
		/// </summary>
		public HADS.NoiseCorrectionCompensatorParams NoiseCorrectionParameters
        {
            get { return m_NoiseCorrectionParameters; }
        }

        public bool NoiseCorrectionEnabled
        {
            get { return m_NoiseCorrectionEnabled; }
            set { m_NoiseCorrectionEnabled = value; }
        }

        public bool ComputeNoiseFactor
        {
            get { return m_ComputeNoiseFactor; }
            set { m_ComputeNoiseFactor = value; }
        }

        public bool NoiseFactorBucketsRequested
        {
            get { return m_NoiseFactorBucketsRequested; }
            set { m_NoiseFactorBucketsRequested = value; }
        }

        /// <summary>
        /// From here to ResolutionBandwidthType the properties have no storage of their own in this
        /// class and read and write the noise correction parameters directly.
        /// </summary>
        public Double NoiseCorrectionLimit
        {
            get { return m_NoiseCorrectionParameters.NoiseCorrectionLimit; }
            set { m_NoiseCorrectionParameters.NoiseCorrectionLimit = value; }
        }

        public Double NoiseBandwidthFactor
        {
            get { return m_NoiseCorrectionParameters.NBWFactor; }
            set { m_NoiseCorrectionParameters.NBWFactor = value; }
        }

        /// <summary>
        /// SweptMode decides the time-domain handling in both segment setters and in the two RF
        /// preselector per-bucket methods, so it should be set before segments are assigned and
        /// buckets are processed.
        /// </summary>
        public PelraRel.Physics.AcquisitionType SweptMode
        {
            get { return m_NoiseCorrectionParameters.SweptMode; }
            set { m_NoiseCorrectionParameters.SweptMode = value; }
        }

        public int SweepPoints
        {
            get { return m_NoiseCorrectionParameters.SweepPoints; }
            set { m_NoiseCorrectionParameters.SweepPoints = value; }
        }

        public int NumberOfDetectors
        {
            get { return m_NoiseCorrectionParameters.NumDetectors; }
            set { m_NoiseCorrectionParameters.NumDetectors = value; }
        }

        public PelraRel.Physics.DetectorMode Detector1
        {
            get { return m_NoiseCorrectionParameters.Detector1; }
            set { m_NoiseCorrectionParameters.Detector1 = value; }
        }

        public PelraRel.Physics.DetectorMode Detector2
        {
            get { return m_NoiseCorrectionParameters.Detector2; }
            set { m_NoiseCorrectionParameters.Detector2 = value; }
        }

        public PelraRel.Physics.DetectorMode Detector3
        {
            get { return m_NoiseCorrectionParameters.Detector3; }
            set { m_NoiseCorrectionParameters.Detector3 = value; }
        }

        public PelraRel.Physics.DetectorMode Detector4
        {
            get { return m_NoiseCorrectionParameters.Detector4; }
            set { m_NoiseCorrectionParameters.Detector4 = value; }
        }

        public bool IfStepGainEnabled
        {
            get { return m_NoiseCorrectionParameters.IFStepGainState; }
            set { m_NoiseCorrectionParameters.IFStepGainState = value; }
        }

        public Double VideoBandwidth
        {
            get { return m_NoiseCorrectionParameters.VBW; }
            set { m_NoiseCorrectionParameters.VBW = value; }
        }

        public PelraRel.Physics.VBWAverageType VideoBandwidthAverageType
        {
            get { return m_NoiseCorrectionParameters.AvgType; }
            set { m_NoiseCorrectionParameters.AvgType = value; }
        }

        public double ResolutionBandwidth
        {
            get { return m_NoiseCorrectionParameters.RBW; }
            set { m_NoiseCorrectionParameters.RBW = value; }
        }

        public PelraRel.Physics.RBWType ResolutionBandwidthType
        {
            get { return m_NoiseCorrectionParameters.RBWType; }
            set { m_NoiseCorrectionParameters.RBWType = value; }
        }
        
        public Double[] BbiqGainRange
        {
            get { return m_BbiqGainRange; }
            set { m_BbiqGainRange = value; }
        }

        public Double[] BbiqExternalAttenuation
        {
            get { return m_BbiqExternalAttenuation; }
            set { m_BbiqExternalAttenuation = value; }
        }

        public Double[] BbiqSkew
        {
            get { return m_BbiqSkew; }
            set { m_BbiqSkew = value; }
        }

        public PelraRel.SAPhysics.BBIQ.InputModeEnum[] BbiqInputMode
        {
            get { return m_BbiqInputMode; }
            set { m_BbiqInputMode = value; }
        }

        public bool BbiqAdcDirect
        {
            get { return m_BbiqAdcDirect; }
            set { m_BbiqAdcDirect = value; }
        }

        public bool BbiqLowFrequencyAnalyzerScaling
        {
            get { return m_BbiqLowFrequencyAnalyzerScaling; }
            set { m_BbiqLowFrequencyAnalyzerScaling = value; }
        }

        /// <summary>
        /// Neither segment setter rebuilds this list; ClearFlatnessParameters empties it and
        /// CopyFrom refills it.
        /// </summary>
        public List <HADS.CorrectionCoefficient> RfPreselectorRBandCompensationFactors
        {
            get { return m_RfPreselectorRBandCompensationFactors; }
            set { m_RfPreselectorRBandCompensationFactors = value; }
        }

        /// <summary>
        /// Set-only: replaces the segment list without rebuilding the flatness bands or the lookup
        /// table, then builds the RF preselector filter bands, their preamp flags and the RF
        /// preselector gains. It reads m_FlatnessBands, m_PreampSettings and m_PreampModes by
        /// index, so it relies on an earlier SweepSegments assignment; with none, the last loop
        /// adds nothing.
        /// </summary>
        public IList<HADS.SweepSegmentInfo> RfPreselectorSweepSegments
		{
			set
			{				
				m_SweepSegments = value;
				
				// Only the two RF preselector lists are cleared;
				// RfPreselectorRBandCompensationFactors keeps its entries.
				m_RfPreselectorFlatnessFilterBands.Clear();
				m_RfPreselectorPreampSettings.Clear();

				// Scanning stops at the first segment that has no RF preselector segments; later
				// segments are not looked at even if they have some.
				for (int i=0; i<m_SweepSegments.Count; i++)
				{
					if (m_SweepSegments[i].RFPreselectorSegments.Count > 0)
					{
					    // Only the first RF preselector entry of each segment is used.
					    HADS.RFPreselectorSegment preSelSeg = (HADS.RFPreselectorSegment) m_SweepSegments[i].RFPreselectorSegments[0];
    						
					    // Inactive segments add no filter band, so the k-th entry added here
					    // belongs to the k-th active segment, the pairing the per-bucket methods
					    // rely on when they count active segments.
					    if (preSelSeg.RFPreselectorActive == true)
					    {
						    m_RfPreselectorFlatnessFilterBands.Add(new HADS.RFPreselFreqRespBand(
								preSelSeg.Band, m_SweepSegments[i].MixFreqBandRoute, 
								m_SweepSegments[i].StartFreq, m_SweepSegments[i].StopFreq));

						    m_RfPreselectorPreampSettings.Add(preSelSeg.RFPreselPreampMode);
						    m_RfPreselectorNoiseCorrectionParameters.SetRFPreselPreampMode( preSelSeg.RFPreselPreampMode);
						    m_RfPreselectorNoiseCorrectionParameters.SetRFPreselPreampGain( preSelSeg.Band, preSelSeg.RFPreselPreampGain);

						    // The low-noise gain for the filter band is 18 only when the main
						    // preamp mode selects the low-noise input (LowNoise, HighLowNoise or
						    // Auto) and the switch is supported; every other case gives 0.
						    switch (m_SweepSegments[i].PreAmpModeSetting.Mode)
						    {
							    case PelraRel.Physics.PreAmpMode.Off:
							    case PelraRel.Physics.PreAmpMode.High:
							    case PelraRel.Physics.PreAmpMode.HighByPassSwitch:
								    m_RfPreselectorNoiseCorrectionParameters.SetRFPreselLowNoisePreampGain(preSelSeg.Band, 0);
								    break;

							    case PelraRel.Physics.PreAmpMode.LowNoise:
							    case PelraRel.Physics.PreAmpMode.HighLowNoise:
							    case PelraRel.Physics.PreAmpMode.Auto:
								    if (m_LowNoiseInputSwitchSupported)
								    {
									    m_RfPreselectorNoiseCorrectionParameters.SetRFPreselLowNoisePreampGain(preSelSeg.Band, 18);
								    }
								    else
								    {
									    m_RfPreselectorNoiseCorrectionParameters.SetRFPreselLowNoisePreampGain(preSelSeg.Band, 0);
								    }
								    break;
						    }
					    }
					}
					else
					{
						break;
					}
				}

				// Move start and stop frequency an epsilon within bucket. If segment start and stop (middle of a bucket) is the same as
				// the integrator filter center frequency (+-0.01%) it's a divide by zero.
				double xSpan = BucketSpan;
				// The same quarter-bucket shift as in SweepSegments, but time-domain acquisition
				// is not special-cased here: its bands get fixed edges below instead. A zero shift
				// from a zero span becomes the 4 Hz widening.
				double epsilon = (xSpan / 2.0) * (0.500);	// move memory +- 50% of the bucket span to denote it eliminates problems with
				// device characterizations and adjustments going off the measured band and for frequencies
				// that don't fall exactly on the device characterization.
				// This +- epsillon of a bucket in span should never affect flatness as filters have certain skirt widths and a given
				// bucket is not affected by the one next to it unless the filter is arrow.
				if (epsilon == 0.0)
				{
					epsilon = -4*(1.0); // 4Hz bucket spacing if we don't have an actual sweep time yet, i.e. under FPGA control.
				}

				// Also move the flatness start and stop frequency in the preselector filter bands.
				// When an input signal is close to a filter edge, the preselector filter and mixing filter had to power
				// up at different times. Keeping the data bucket off a filter boundary keeps the flatness data
				// after filter switching from being bad.
				for (int i = 0; i < m_RfPreselectorFlatnessFilterBands.Count; i++)
				{
					HADS.RFPreselFreqRespBand rbband = (HADS.RFPreselFreqRespBand)m_RfPreselectorFlatnessFilterBands[i];
					rbband.FreqRespBand.Start += epsilon;
					rbband.FreqRespBand.Stop -= epsilon;
						
					// For time-domain acquisition the shifted edges are replaced by fixed edges
					// for each filter band and then widened by 4 Hz. Example: Band2 becomes 1 MHz
					// minus 4 Hz to 2 MHz plus 4 Hz. A band with no case keeps its shifted edges
					// before the widening.
					if ((m_NoiseCorrectionParameters.SweptMode == PelraRel.Physics.AcquisitionType.Time) ||
						(m_NoiseCorrectionParameters.SweptMode == PelraRel.Physics.AcquisitionType.FFTCoupledCalculated))
					{
						switch (rbband.FilterBand.EnumeratedValue) 
						{	
							case RFPresel_BandLockEnum.Bypass : 
								rbband.FreqRespBand.Start = 20.0;
								rbband.FreqRespBand.Stop = 150.0 * 1000;
								break;

							case RFPresel_BandLockEnum.Band1 :
								rbband.FreqRespBand.Start = 150.0*1000;
								rbband.FreqRespBand.Stop = 1.0E6; 
								break;

							case RFPresel_BandLockEnum.Band2:
								rbband.FreqRespBand.Start = 1.0E6;
								rbband.FreqRespBand.Stop = 2.0E6; 
								break;

							case RFPresel_BandLockEnum.Band3PlusB4:
								rbband.FreqRespBand.Start = 2.0E6;
								rbband.FreqRespBand.Stop = 5.0E6;
								break;

							case RFPresel_BandLockEnum.Band3:
								rbband.FreqRespBand.Start = 2.0E6;
								rbband.FreqRespBand.Stop = 3.0E6;
								break;

							case RFPresel_BandLockEnum.Band4:
								rbband.FreqRespBand.Start = 3.0E6;
								rbband.FreqRespBand.Stop = 5.0E6;
								break;

							case RFPresel_BandLockEnum.Band5 :
								rbband.FreqRespBand.Start = 5.0E6;
								rbband.FreqRespBand.Stop = 8.0E6;
								break;

							case RFPresel_BandLockEnum.Band6:
								rbband.FreqRespBand.Start = 8.0E6;
								rbband.FreqRespBand.Stop = 1.1E7;
								break;

							case RFPresel_BandLockEnum.Band7:
								rbband.FreqRespBand.Start = 1.1E7;
								rbband.FreqRespBand.Stop = 1.4E7;
								break;

							case RFPresel_BandLockEnum.Band8:
								rbband.FreqRespBand.Start = 1.4E7;
								rbband.FreqRespBand.Stop = 1.7E7;
								break;

							case RFPresel_BandLockEnum.Band9 :
								rbband.FreqRespBand.Start = 1.7E7;
								rbband.FreqRespBand.Stop = 2.0E7;
								break;

							case RFPresel_BandLockEnum.Band10:
								rbband.FreqRespBand.Start = 2.0E7;
								rbband.FreqRespBand.Stop = 2.4E7;
								break;

							case RFPresel_BandLockEnum.Band11:
								rbband.FreqRespBand.Start = 2.40E7;
								rbband.FreqRespBand.Stop = 3.00E7;
								break;

							case RFPresel_BandLockEnum.Band13:
								rbband.FreqRespBand.Start = 1.0E7;
								rbband.FreqRespBand.Stop = 3.0E7;
								break;

							case RFPresel_BandLockEnum.Band14:
								rbband.FreqRespBand.Start = 3.0E7;
								rbband.FreqRespBand.Stop = 7.0E7;
								break;

							case RFPresel_BandLockEnum.Band15 :
								rbband.FreqRespBand.Start = 7.0E7;
								rbband.FreqRespBand.Stop = 1.5E8;
								break;

							case RFPresel_BandLockEnum.Band16:
								rbband.FreqRespBand.Start = 1.5E8;
								rbband.FreqRespBand.Stop = 2.95E8;
								break;

							case RFPresel_BandLockEnum.Band17:
								rbband.FreqRespBand.Start = 2.95E8;
								rbband.FreqRespBand.Stop = 6.05E8;
								break;

							case RFPresel_BandLockEnum.Band18:
								rbband.FreqRespBand.Start = 6.05E8;
								rbband.FreqRespBand.Stop = 1.0625E9;
								break;

							case RFPresel_BandLockEnum.Band19:
								rbband.FreqRespBand.Start = 1.0625E9;
								rbband.FreqRespBand.Stop = 2.0E9;
								break;

							case RFPresel_BandLockEnum.Band20 :
								rbband.FreqRespBand.Start = 2.0E9;
								rbband.FreqRespBand.Stop = 3.6E9;
								break;

							//--------------------------------------------------------
							// Direct Conversion
							//--------------------------------------------------------
							case RFPresel_BandLockEnum.Band1_direct_conversion:
								rbband.FreqRespBand.Start = 20.0;
								rbband.FreqRespBand.Stop = 150.0 * 1000;
								break;

							case RFPresel_BandLockEnum.Band2_direct_conversion:
								rbband.FreqRespBand.Start = 150.0 * 1000;
								rbband.FreqRespBand.Stop = 3.0E7;
								break;

							case RFPresel_BandLockEnum.Band3_direct_conversion:
								rbband.FreqRespBand.Start = 3.0E7;
								rbband.FreqRespBand.Stop = 5.2E7;
								break;

							case RFPresel_BandLockEnum.Band4_direct_conversion:
								rbband.FreqRespBand.Start = 5.2E7;
								rbband.FreqRespBand.Stop = 7.5E7;
								break;

							case RFPresel_BandLockEnum.Band5_direct_conversion:
								rbband.FreqRespBand.Start = 7.5E7;
								rbband.FreqRespBand.Stop = 1.2E8;
								break;

							case RFPresel_BandLockEnum.Band6_direct_conversion:
								rbband.FreqRespBand.Start = 1.2E8;
								rbband.FreqRespBand.Stop = 1.65E8;
								break;

							case RFPresel_BandLockEnum.Band7_direct_conversion:
								rbband.FreqRespBand.Start = 1.65E8;
								rbband.FreqRespBand.Stop = 2.1E8;
								break;

							case RFPresel_BandLockEnum.Band8_direct_conversion:
								rbband.FreqRespBand.Start = 2.1E8;
								rbband.FreqRespBand.Stop = 2.55E8;
								break;

							case RFPresel_BandLockEnum.Band9_direct_conversion:
								rbband.FreqRespBand.Start = 2.55E8;
								rbband.FreqRespBand.Stop = 3.0E8;
								break;

							case RFPresel_BandLockEnum.Band10_direct_conversion:
								rbband.FreqRespBand.Start = 3.0E8;
								rbband.FreqRespBand.Stop = 4.75E8;
								break;

							case RFPresel_BandLockEnum.Band11_direct_conversion:
								rbband.FreqRespBand.Start = 4.75E8;
								rbband.FreqRespBand.Stop = 6.5E8;
								break;

							case RFPresel_BandLockEnum.Band12_direct_conversion:
								rbband.FreqRespBand.Start = 6.5E8;
								rbband.FreqRespBand.Stop = 8.25E8;
								break;

							case RFPresel_BandLockEnum.Band13_direct_conversion:
								rbband.FreqRespBand.Start = 8.25E8;
								rbband.FreqRespBand.Stop = 1.000025E9;
								break;

							case RFPresel_BandLockEnum.Band14_direct_conversion:
								rbband.FreqRespBand.Start = 1.0E9;
								rbband.FreqRespBand.Stop = 1.7E9;
								break;

							case RFPresel_BandLockEnum.Band15_direct_conversion:
							case RFPresel_BandLockEnum.Band16_direct_conversion:
								rbband.FreqRespBand.Start = 1.7E9;
								rbband.FreqRespBand.Stop = 2.9E9;
								break;

							case RFPresel_BandLockEnum.Band17_direct_conversion:
								rbband.FreqRespBand.Start = 2.9E9;
								rbband.FreqRespBand.Stop = 3.6E9;
								break;

							case RFPresel_BandLockEnum.Band18_direct_conversion:
								rbband.FreqRespBand.Start = 3.0E7;
								rbband.FreqRespBand.Stop = 3.0E8;
								break;

							case RFPresel_BandLockEnum.Band19_direct_conversion:
								rbband.FreqRespBand.Start = 3.0E8;
								rbband.FreqRespBand.Stop = 6.5E8;
								break;

							case RFPresel_BandLockEnum.Band20_direct_conversion:
								rbband.FreqRespBand.Start = 6.5E8;
								rbband.FreqRespBand.Stop = 1.0E9;
								break;
						}// end switch

						// From here on epsilon stays 4.0, so later bands in this loop are shifted
						// by 4 Hz rather than by the bucket-based amount before their edges are
						// replaced.
						epsilon = 4.0; // give it 4.0 Hz on both ends
						rbband.FreqRespBand.Start -= epsilon;
						rbband.FreqRespBand.Stop += epsilon;

					}
				}

				// Adds one notBanded entry for each qualifying flatness band, after the
				// segment-derived entries. It reuses that band's edges, already shifted by the
				// SweepSegments setter, and the preamp flag and mode at the same index.
				for (int i = 0; i < m_FlatnessBands.Count; i++)
				{
					HADS.FreqRespBand freqRespBand = m_FlatnessBands[i];

					// A band qualifies when RF preselection is on and the band is not direct
					// conversion, or when RF preselection is off but the second input is selected.
					if ((m_FlatnessSignalRouteConfig.RfPreselected == true && (freqRespBand.MixingBand != HADS.MixFreqBandRouteSelectEnum.DirectConversionBand))
                        || (m_FlatnessSignalRouteConfig.RfPreselected == false && m_FlatnessSignalRouteConfig.RfPreselSecondInputSelected))
					{
						HADS.RFPreselFreqRespBand rfPreselBand = new HADS.RFPreselFreqRespBand(new HADS.RFPreselectorBand(RFPresel_BandLockEnum.notBanded), freqRespBand.MixingBand, freqRespBand.Start, freqRespBand.Stop);
						m_RfPreselectorFlatnessFilterBands.Add(rfPreselBand);
						
						m_RfPreselectorPreampSettings.Add(m_PreampSettings[i]);

						// Same gain table the SweepSegments setter uses for segments after the
						// first, but written into the RF preselector noise parameters and keyed by
						// the band's mixing route.
						switch (m_PreampModes[i])
						{
							case PelraRel.Physics.PreAmpMode.Off:
								m_RfPreselectorNoiseCorrectionParameters.SetPreampGain(freqRespBand.MixingBand, 0);
								m_RfPreselectorNoiseCorrectionParameters.SetLowNoisePreampGain(freqRespBand.MixingBand, 0);
								break;

							case PelraRel.Physics.PreAmpMode.High:
							case PelraRel.Physics.PreAmpMode.HighByPassSwitch:
								if (freqRespBand.MixingBand == HADS.MixFreqBandRouteSelectEnum.DirectConversionBand)
								{
									m_RfPreselectorNoiseCorrectionParameters.SetPreampGain(freqRespBand.MixingBand, 20);									
								}
								else if (freqRespBand.MixingBand == PreselectorBand)
								{
									m_RfPreselectorNoiseCorrectionParameters.SetPreampGain(freqRespBand.MixingBand, 20);
								}
								else
								{
									if (!m_LowNoiseInputSwitchSupported)
									{
										m_RfPreselectorNoiseCorrectionParameters.SetPreampGain(freqRespBand.MixingBand, 35);
									}
									else
									{
										m_RfPreselectorNoiseCorrectionParameters.SetPreampGain(freqRespBand.MixingBand, 28);
									}
								}
								m_RfPreselectorNoiseCorrectionParameters.SetLowNoisePreampGain(freqRespBand.MixingBand, 0);
								break;
							case PelraRel.Physics.PreAmpMode.LowNoise:
								m_RfPreselectorNoiseCorrectionParameters.SetPreampGain(freqRespBand.MixingBand, 0);
								if (m_LowNoiseInputSwitchSupported)
								{
									if (freqRespBand.MixingBand == HADS.MixFreqBandRouteSelectEnum.DirectConversionBand)
									{
										m_RfPreselectorNoiseCorrectionParameters.SetLowNoisePreampGain(freqRespBand.MixingBand, 18);									
									}
									else if (freqRespBand.MixingBand == PreselectorBand)
									{
										m_RfPreselectorNoiseCorrectionParameters.SetLowNoisePreampGain(freqRespBand.MixingBand, 18);
									}
									else
									{
										m_RfPreselectorNoiseCorrectionParameters.SetLowNoisePreampGain(freqRespBand.MixingBand, 18);
									}
								}
								else
								{
									m_RfPreselectorNoiseCorrectionParameters.SetLowNoisePreampGain(freqRespBand.MixingBand, 0);
								}
								break;

							case PelraRel.Physics.PreAmpMode.HighLowNoise:
							case PelraRel.Physics.PreAmpMode.Auto:
								if (m_LowNoiseInputSwitchSupported)
								{
									if (freqRespBand.MixingBand == HADS.MixFreqBandRouteSelectEnum.DirectConversionBand)
									{
										m_RfPreselectorNoiseCorrectionParameters.SetPreampGain(freqRespBand.MixingBand, 0);
										m_RfPreselectorNoiseCorrectionParameters.SetLowNoisePreampGain(freqRespBand.MixingBand, 18);
									}
									else if (freqRespBand.MixingBand == PreselectorBand)
									{
										m_RfPreselectorNoiseCorrectionParameters.SetPreampGain(freqRespBand.MixingBand, 0);
										m_RfPreselectorNoiseCorrectionParameters.SetLowNoisePreampGain(freqRespBand.MixingBand, 18);
									}
									else
									{
										m_RfPreselectorNoiseCorrectionParameters.SetPreampGain(freqRespBand.MixingBand, 17);
										m_RfPreselectorNoiseCorrectionParameters.SetLowNoisePreampGain(freqRespBand.MixingBand, 18);
									}
								}
								else
								{
									m_RfPreselectorNoiseCorrectionParameters.SetPreampGain(freqRespBand.MixingBand, 0);
									m_RfPreselectorNoiseCorrectionParameters.SetLowNoisePreampGain(freqRespBand.MixingBand, 0);
								}
								break;

						}
					}
				}

			}
		}

        /// <summary>
        /// Entries are HADS.RFPreselFreqRespBand objects held in an untyped list; readers cast them
        /// back.
        /// </summary>
        public ArrayList RfPreselectorFlatnessFilterBands
        {
            get { return m_RfPreselectorFlatnessFilterBands; }
        }

        public List<bool> RfPreselectorPreampSettings
        {
            get { return m_RfPreselectorPreampSettings; }
        }

        /// <summary>
        /// RfPreselected decides, in RfPreselectorSweepSegments, which flatness bands get notBanded
        /// filter entries.
        /// </summary>
        public bool RfPreselectorEnabled
        {
            get { return m_FlatnessSignalRouteConfig.RfPreselected; }
            set { m_FlatnessSignalRouteConfig.RfPreselected = value; }
        }
        
        /// <summary>
        /// Mirrored into the RF preselector noise parameters, and also part of the condition in
        /// RfPreselectorSweepSegments that adds notBanded filter entries when RF preselection is
        /// off.
        /// </summary>
        public bool RfPreselectorSecondInputSelected
        {
            get { return m_FlatnessSignalRouteConfig.RfPreselSecondInputSelected; }
            set { m_FlatnessSignalRouteConfig.RfPreselSecondInputSelected = value; m_RfPreselectorNoiseCorrectionParameters.RfPreselSecondInputSelected = value;}
        }

        public HADS.RFPreselectorBand RfPreselectorFilterPathSetting
        {
            // Returns a new wrapper on each read; changing it has no effect until it is assigned
            // back.
            get { return new HADS.RFPreselectorBand(m_FlatnessSignalRouteConfig.RfPreselFilterPath); }
            set { m_FlatnessSignalRouteConfig.RfPreselFilterPath = value.EnumeratedValue;}
        }

        public PelraRel.Physics.RFPresel_CalPathEnum RfPreselectorCalibrationSignalSetting
        {
            get { return m_RfPreselectorCalibrationSignalSetting; }
            set { m_RfPreselectorCalibrationSignalSetting = value; }
        }

         public Double RfPreselectorDDSFrequency 
        {
	        get { return m_RfPreselectorDDSFrequency; }
	        set {  m_RfPreselectorDDSFrequency = value; }
        }

        public Double RfPreselectorTunedFrequency
        {
            get { return m_RfPreselectorTunedFrequency; }
            set {  m_RfPreselectorTunedFrequency = value; }
        }
        public PelraRel.Physics.RFPresel_Filter_Selection RfPreselectorFilterSelected
        {
            get { return m_RfPreselectorFilterSelected; }
            set { m_RfPreselectorFilterSelected = value; }
        }



        /// <summary>
        /// Created once in the constructor. RfPreselectorSweepSegments,
        /// RfPreselectorSecondInputSelected and SetFlatnessVariationPerSegment write into it in
        /// place.
        /// </summary>
        public HADS.RFPreselNoiseCorrectionCompensatorParams RfPreselectorNoiseCorrectionParameters
        {
            get { return m_RfPreselectorNoiseCorrectionParameters; }
        }

        /// <summary>
        /// CopyFrom copies this array element by element, so the two instances hold separate arrays
        /// with the same strings.
        /// </summary>
        public string[] ExtAmpCorIDs
        {
            get { return m_ExtAmpCorIDs; }
            set { m_ExtAmpCorIDs = value; }
        }

        public Guid[] ExternalCombCalibrationCorrections
        {
            get { return m_ExternalCombCalibrationCorrections; }
            set { m_ExternalCombCalibrationCorrections = value; }
        }

		// The multiplier to apply to ext amp to get it to the sweep frequencies.
		public Double ExtAmpTriggerCorrection { get; set; }


        public bool UseExternalSwitchBox
        {
            get { return m_UseExternalSwitchBox; }
            set { m_UseExternalSwitchBox = value; }
        }
        
        public PelraRel.Physics.ExternalSignalInput ExternalRxInSwitch
        {
            get { return m_ExternalRxInSwitch; }
            set { m_ExternalRxInSwitch = value; }
        }

        public bool ExternalRxPreampOn
        {
            get { return m_ExternalRxPreampOn; }
            set { m_ExternalRxPreampOn = value; }
        }

        public bool ExternalUsbPreampOn
        {
            get { return m_ExternalUsbPreampOn; }
            set { m_ExternalUsbPreampOn = value; }
        }

        public bool ExtendIfFlatness
        {
            get { return m_ExtendIfFlatness; }
            set { m_ExtendIfFlatness = value; }
        }
        
        /// <summary>
        /// Used by the SweepSegments setter only in time-domain acquisition, and only when the
        /// first segment leaves DataAmount at 0.
        /// </summary>
        public int TDSDataAmount
        {
            get { return m_TDSDataAmount; }
            set { m_TDSDataAmount = value; }
        }
        
        public double TDSFFTSpan
        {
            get { return m_TDSFFTSpan; }
            set { m_TDSFFTSpan = value; }
        }

        /// <summary>
        /// Mirrored into the noise correction parameters.
        /// </summary>
        public HADS.AIFSignalRouteConfig.DualIFConfiguration DualIFSetting
        {
            get { return m_DualIFSetting; }
            set { m_DualIFSetting = value; m_NoiseCorrectionParameters.DualIFSetting = value; }
        }

        public bool SpectralInversion
        {
            get { return m_SpectralInversion; }
            set { m_SpectralInversion = value; }
        }
        
        #region MM
        public PelraRel.SAPhysics.MMRXInputDigitizer.GainRangeSetting MMRXInputDigitizerGainSetting
        {
            get { return m_MMRXInputDigitizerGainSetting; }
            set { m_MMRXInputDigitizerGainSetting = value; }
        }
        public int MMRXInputNumPoints
        {
            get { return m_MMRXInputNumPoints; }
            set { m_MMRXInputNumPoints = value; }
        }
        public int MMRXInputActualDecimation
        {
            get { return m_MMRXInputActualDecimation; }
            set { m_MMRXInputActualDecimation = value; }
        }
        
        public int MMRXInputFlatnessAcquisitionPoints
        {
            get { return m_MMRXInputFlatnessAcquisitionPoints; }
            set { m_MMRXInputFlatnessAcquisitionPoints = value; }
        }
        public int MMRXInputFFTSize
        {
            get { return m_MMRXInputFFTSize; }
            set { m_MMRXInputFFTSize = value; }
        }
        public int MMRXInputFFTFilterMSize
        {
            get { return m_MMRXInputFFTFilterMSize; }
            set { m_MMRXInputFFTFilterMSize = value; }
        }
        
        public bool MMRXInputAcquisitionSigLow
        {
            get { return m_MMRXInputAcquisitionSigLow; }
            set { m_MMRXInputAcquisitionSigLow = value; }
        }
        public bool MMRXInputDigitizerDCCoupled
        {
            get { return m_MMRXInputDigitizerDCCoupled; }
            set { m_MMRXInputDigitizerDCCoupled = value; }
        }

        public bool LoDitheringEnabled
        {
            get { return m_LoDitheringEnabled; }
            set { m_LoDitheringEnabled = value; }
        }
        #endregion

        /// <summary>
        /// Stored only in the route config, unlike the setting below, which is also passed to the
        /// noise parameters as FullBandMechAttenSetting.
        /// </summary>
        public bool SecondInputAttenuationEnabled
        {
            get { return m_FlatnessSignalRouteConfig.SAtten; }
            set { m_FlatnessSignalRouteConfig.SAtten = value; }
        }

        public int SecondInputAttenuationSetting
        {
            get { return m_FlatnessSignalRouteConfig.SAttenSetting; }
            set { m_FlatnessSignalRouteConfig.SAttenSetting = value; m_NoiseCorrectionParameters.FullBandMechAttenSetting = value; }
        }
        
        /// <summary>
        /// Polled by AbortRequested; CopyFrom makes both instances share the same handler.
        /// </summary>
        public PelraRel.Physics.AbortHandler CurrentAbortHandler
		{
            get { return m_AbortHandler; }
			set { m_AbortHandler = value; }
		}


        public bool LowNoiseInputSwitchSupported 
        {
            get { return m_LowNoiseInputSwitchSupported; }
            set { m_LowNoiseInputSwitchSupported = value; }
        }

        /// <summary>
        /// Mirrored into the noise correction parameters.
        /// </summary>
        public double PrefilterBW
        {
            get { return m_PrefilterBW; }
            set { m_PrefilterBW = value;
                // need to be in span
                m_NoiseCorrectionParameters.PrefilterBW = value;
            }
        
        }

        /// <summary>
        /// Copies the source's state into this instance; a null source does nothing. Arrays are
        /// reallocated only when missing or of a different length, then copied element by element.
        /// Lists are cleared and refilled, so the objects inside them are shared with the source,
        /// as are m_Flatness, m_CurrentSweepSegment and the abort handler. The lookup table is not
        /// rebuilt, so frequency lookups still reflect the last SweepSegments assignment on this
        /// instance.
        /// </summary>
        public void CopyFrom(CompensatorConfiguration sourceConfig)
        {
            if(sourceConfig == null)
                return;

            // Array.Copy treats the two-dimensional grid as a single row-major run of elements.
            if (sourceConfig.m_CompensatorState != null)
            {
                if(m_CompensatorState == null || m_CompensatorState.Length != sourceConfig.m_CompensatorState.Length)
                {
                    m_CompensatorState = new bool[sourceConfig.m_CompensatorState.GetUpperBound(0), 
                        sourceConfig.m_CompensatorState.GetUpperBound(1)];
                }
                Array.Copy(sourceConfig.m_CompensatorState, m_CompensatorState, sourceConfig.m_CompensatorState.Length);
            }

            // A null field in the source leaves this instance's value unchanged, here and in the
            // guarded blocks below.
            if(sourceConfig.m_SweepSegments != null)
            {
                // The sweep segment list is replaced only when it is null or its count differs
                // from the source. With equal counts, the existing list instance is kept and its
                // entries are overwritten with the source's entries.
                if(m_SweepSegments == null || 
                    m_SweepSegments.Count != sourceConfig.m_SweepSegments.Count)
                {
                    m_SweepSegments = new 
                        List<HADS.SweepSegmentInfo>(sourceConfig.m_SweepSegments);
                }
                else
                {
                    for (int i = 0; i < m_SweepSegments.Count; i++)
                    {
                        m_SweepSegments[i] = sourceConfig.m_SweepSegments[i];
                    }
                }
            }

			if(sourceConfig.m_HwAcceleratedListSweepConfiguration != null)
			{
				if(m_HwAcceleratedListSweepConfiguration == null || 
					m_HwAcceleratedListSweepConfiguration.Length != sourceConfig.m_HwAcceleratedListSweepConfiguration.Length)
				{
					m_HwAcceleratedListSweepConfiguration = new PelraRel.Physics.HWAccListSweepInfo[sourceConfig.m_HwAcceleratedListSweepConfiguration.Length];
				}
				Array.Copy(sourceConfig.m_HwAcceleratedListSweepConfiguration, m_HwAcceleratedListSweepConfiguration, sourceConfig.m_HwAcceleratedListSweepConfiguration.Length);
			}
            
            if (sourceConfig.m_BbiqGainRange != null)
            {
                if (m_BbiqGainRange == null || m_BbiqGainRange.Length != sourceConfig.m_BbiqGainRange.Length)
                {
                    m_BbiqGainRange = new Double[sourceConfig.m_BbiqGainRange.Length];
                }
                Array.Copy(sourceConfig.m_BbiqGainRange, m_BbiqGainRange, sourceConfig.m_BbiqGainRange.Length);
             }
             
            if (sourceConfig.m_BbiqSkew != null)
            {
                if (m_BbiqSkew == null || m_BbiqSkew.Length != sourceConfig.m_BbiqSkew.Length)
                {
                    m_BbiqSkew = new Double[sourceConfig.m_BbiqSkew.Length];
                }
                Array.Copy(sourceConfig.m_BbiqSkew, m_BbiqSkew, sourceConfig.m_BbiqSkew.Length);
            }
            
            if (sourceConfig.m_BbiqExternalAttenuation != null)
            {
                if (m_BbiqExternalAttenuation == null || m_BbiqExternalAttenuation.Length != sourceConfig.m_BbiqExternalAttenuation.Length)
                {
                    m_BbiqExternalAttenuation = new Double[sourceConfig.m_BbiqExternalAttenuation.Length];
                }
                Array.Copy(sourceConfig.m_BbiqExternalAttenuation, m_BbiqExternalAttenuation, sourceConfig.m_BbiqExternalAttenuation.Length);
            }

            if (sourceConfig.m_BbiqInputMode != null)
            {
                if (m_BbiqInputMode == null || m_BbiqInputMode.Length != sourceConfig.m_BbiqInputMode.Length)
                {
                    m_BbiqInputMode = new PelraRel.SAPhysics.BBIQ.InputModeEnum[sourceConfig.m_BbiqInputMode.Length];
                }
                Array.Copy(sourceConfig.m_BbiqInputMode, m_BbiqInputMode, sourceConfig.m_BbiqInputMode.Length);
            }

            if(sourceConfig.m_ExtAmpCorIDs != null)
            {
                if(m_ExtAmpCorIDs == null || m_ExtAmpCorIDs.Length != sourceConfig.m_ExtAmpCorIDs.Length)
                {
                    m_ExtAmpCorIDs = new string[sourceConfig.m_ExtAmpCorIDs.Length];
                }
                Array.Copy(sourceConfig.m_ExtAmpCorIDs, m_ExtAmpCorIDs, sourceConfig.m_ExtAmpCorIDs.Length);
            }

            if(sourceConfig.m_ExternalCombCalibrationCorrections != null)
            {
                if(m_ExternalCombCalibrationCorrections == null || 
                    m_ExternalCombCalibrationCorrections.Length != sourceConfig.m_ExternalCombCalibrationCorrections.Length)
                {
                    m_ExternalCombCalibrationCorrections = new Guid[sourceConfig.m_ExternalCombCalibrationCorrections.Length];
                }
                Array.Copy(sourceConfig.m_ExternalCombCalibrationCorrections, m_ExternalCombCalibrationCorrections, 
                    sourceConfig.m_ExternalCombCalibrationCorrections.Length);
            }
            
            if (sourceConfig.m_CompensationComponents != null)
            {
                if (m_CompensationComponents == null)
                {
                    m_CompensationComponents = new List<CompensationComponents>();
                }
                else
                {
                    m_CompensationComponents.Clear();
                }

                foreach(CompensationComponents component in 
                    sourceConfig.m_CompensationComponents)
                {
                    m_CompensationComponents.Add(component);
                }
            }

            // Bands are shared with the source, so edge changes made through one instance are seen
            // by the other.
            if (sourceConfig.m_FlatnessBands != null)
            {
                if (m_FlatnessBands == null)
                {
                    m_FlatnessBands = new List<HADS.FreqRespBand>();
                }
                else
                {
                    m_FlatnessBands.Clear();
                }

                foreach(HADS.FreqRespBand band in 
                    sourceConfig.m_FlatnessBands)
                {
                    m_FlatnessBands.Add(band);
                }
            }

            if (sourceConfig.m_PreampSettings != null)
            {
                if (m_PreampSettings == null)
                {
                    m_PreampSettings = new List<bool>();
                }
                else
                {
                    m_PreampSettings.Clear();
                }

                foreach(bool preamp in 
                    sourceConfig.m_PreampSettings)
                {
                    m_PreampSettings.Add(preamp);
                }
            }

            if (sourceConfig.m_RfPreselectorFlatnessFilterBands != null)
            {
                if (m_RfPreselectorFlatnessFilterBands == null)
                {
                    m_RfPreselectorFlatnessFilterBands = new ArrayList();
                }
                else
                {
                    m_RfPreselectorFlatnessFilterBands.Clear();
                }

                foreach(HADS.RFPreselFreqRespBand filterBand in 
                    sourceConfig.m_RfPreselectorFlatnessFilterBands)
                {
                    m_RfPreselectorFlatnessFilterBands.Add(filterBand);
                }
            }

            if (sourceConfig.m_RfPreselectorRBandCompensationFactors != null)
            {
                if (m_RfPreselectorRBandCompensationFactors == null)
                {
                    m_RfPreselectorRBandCompensationFactors = new List<HADS.CorrectionCoefficient>();
                }
                else
                {
                    m_RfPreselectorRBandCompensationFactors.Clear();
                }

                foreach(HADS.CorrectionCoefficient c in 
                    sourceConfig.m_RfPreselectorRBandCompensationFactors)
                {
                    m_RfPreselectorRBandCompensationFactors.Add(c);
                }
            }

            if (sourceConfig.m_RfPreselectorPreampSettings != null)
            {
                if (m_RfPreselectorPreampSettings == null)
                {
                    m_RfPreselectorPreampSettings = new List<bool>();
                }
                else
                {
                    m_RfPreselectorPreampSettings.Clear();
                }

                foreach (bool preamp in
                    sourceConfig.m_RfPreselectorPreampSettings)
                {
                    m_RfPreselectorPreampSettings.Add(preamp);
                }
            }

            if(sourceConfig.m_SavedCompensatorState != null)
            {
                // Hashtable.Clone copies keys and values by reference, so only the table itself is
                // new.
                m_SavedCompensatorState = (Hashtable)sourceConfig.m_SavedCompensatorState.Clone();
            }

            if (sourceConfig.m_NoiseCorrectionParameters != null)
            {
                if(m_NoiseCorrectionParameters == null)
                {
                    m_NoiseCorrectionParameters = new HADS.NoiseCorrectionCompensatorParams();
                }
                // Copied into the existing object so that references already handed out through
                // NoiseCorrectionParameters stay valid.
                m_NoiseCorrectionParameters.CopyFrom(sourceConfig.m_NoiseCorrectionParameters);
            }

            if (sourceConfig.m_RfPreselectorNoiseCorrectionParameters != null)
            {
                if (m_RfPreselectorNoiseCorrectionParameters == null)
                {
                    m_RfPreselectorNoiseCorrectionParameters = new HADS.RFPreselNoiseCorrectionCompensatorParams();
                }
                m_RfPreselectorNoiseCorrectionParameters.CopyFrom(sourceConfig.m_RfPreselectorNoiseCorrectionParameters);
            }

            // Shared reference: both instances then point at the same segment object.
            m_CurrentSweepSegment = sourceConfig.m_CurrentSweepSegment;
            m_ValidFlatnessData = sourceConfig.m_ValidFlatnessData;
            m_ForceFlatnessRetrieval = sourceConfig.m_ForceFlatnessRetrieval;
            m_StoreHardwareCorrections = sourceConfig.m_StoreHardwareCorrections;
            m_SequenceStep = sourceConfig.m_SequenceStep;
            
            // Copied in place for the same reason; the constructor always creates this object and
            // nothing replaces it, so no null check is made.
            m_FlatnessSignalRouteConfig.CopyFrom(sourceConfig.FlatnessSignalRouteConfiguration);

            m_ExternalAttenuationSetting = sourceConfig.m_ExternalAttenuationSetting;
            m_EmiDetectorsEnabled = sourceConfig.m_EmiDetectorsEnabled;
            m_DataAmount = sourceConfig.m_DataAmount;
            m_Span = sourceConfig.m_Span;
            m_SweepTime = sourceConfig.m_SweepTime;
            m_CenterFrequency = sourceConfig.m_CenterFrequency;
            m_FirstIfFrequency = sourceConfig.m_FirstIfFrequency;
            m_CableIfLossFrontPanel = sourceConfig.m_CableIfLossFrontPanel;
            m_MixerID = sourceConfig.m_MixerID;
                        
            m_NoiseCorrectionEnabled = sourceConfig.m_NoiseCorrectionEnabled;
            m_ComputeNoiseFactor = sourceConfig.m_ComputeNoiseFactor;
            m_NoiseFactorBucketsRequested = sourceConfig.m_NoiseFactorBucketsRequested;

            m_BbiqAdcDirect = sourceConfig.m_BbiqAdcDirect;
            m_BbiqLowFrequencyAnalyzerScaling = sourceConfig.m_BbiqLowFrequencyAnalyzerScaling;

            m_RfPreselectorCalibrationSignalSetting = sourceConfig.m_RfPreselectorCalibrationSignalSetting;
            m_RfPreselectorTunedFrequency = sourceConfig.m_RfPreselectorTunedFrequency;
            m_RfPreselectorDDSFrequency = sourceConfig.m_RfPreselectorDDSFrequency;
            m_RfPreselectorFilterSelected = sourceConfig.m_RfPreselectorFilterSelected;

            m_UseExternalSwitchBox = sourceConfig.m_UseExternalSwitchBox;
            m_ExternalRxInSwitch = sourceConfig.m_ExternalRxInSwitch;
            m_ExternalRxPreampOn = sourceConfig.m_ExternalRxPreampOn;
            m_ExtendIfFlatness = sourceConfig.m_ExtendIfFlatness;
            m_ExternalUsbPreampOn = sourceConfig.m_ExternalUsbPreampOn;
            m_TDSFFTSpan = sourceConfig.m_TDSFFTSpan;
            m_TDSDataAmount = sourceConfig.m_TDSDataAmount;
            m_DualIFSetting = sourceConfig.m_DualIFSetting;
            ExtAmpTriggerCorrection = sourceConfig.ExtAmpTriggerCorrection;
            m_SpectralInversion = sourceConfig.SpectralInversion;

            m_currentSoftwarePreselectionType = sourceConfig.CurrentSoftwarePreselectionType;
            m_currentImageProtectMode = sourceConfig.CurrentImageProtectMode;

            // Shared, not cloned.
            m_Flatness = sourceConfig.m_Flatness; 
            m_LoDitheringEnabled = sourceConfig.m_LoDitheringEnabled;
            m_AbortHandler = sourceConfig.m_AbortHandler;
            m_MMRXInputDigitizerGainSetting = sourceConfig.m_MMRXInputDigitizerGainSetting;
            m_MMRXInputNumPoints = sourceConfig.m_MMRXInputNumPoints;
            m_MMRXInputActualDecimation = sourceConfig.MMRXInputActualDecimation;
            m_MMRXInputFlatnessAcquisitionPoints = sourceConfig.m_MMRXInputFlatnessAcquisitionPoints;
            m_MMRXInputFFTSize = sourceConfig.m_MMRXInputFFTSize;
            m_MMRXInputFFTFilterMSize = sourceConfig.m_MMRXInputFFTFilterMSize;
            m_MMRXInputAcquisitionSigLow = sourceConfig.m_MMRXInputAcquisitionSigLow;
            m_MMRXInputDigitizerDCCoupled = sourceConfig.m_MMRXInputDigitizerDCCoupled;
            m_LowNoiseInputSwitchSupported = sourceConfig.m_LowNoiseInputSwitchSupported;

            // Copied last but still aligned by index with the flatness bands and preamp flags
            // copied above.
            if (sourceConfig.m_PreampModes != null)
            {
                if (m_PreampModes == null)
                {
                    m_PreampModes = new List<PelraRel.Physics.PreAmpMode>();
                }
                else
                {
                    m_PreampModes.Clear();
                }

                foreach (PelraRel.Physics.PreAmpMode preampMode in sourceConfig.m_PreampModes)
                {
                    m_PreampModes.Add(preampMode);
                }
            }

            m_PrefilterBW = sourceConfig.m_PrefilterBW;
        }
        
        /// <summary>
        /// Empties every per-band list and resets the software preselection and image protect modes
        /// to OFF. The segments, the lookup table and the gains already written into the noise
        /// parameters are left as they are.
        /// </summary>
        public void ClearFlatnessParameters()
        {
            m_FlatnessBands.Clear();
            m_PreampSettings.Clear();
            m_RfPreselectorFlatnessFilterBands.Clear();
            m_RfPreselectorRBandCompensationFactors.Clear();
            m_RfPreselectorPreampSettings.Clear();
            m_PreampModes.Clear();
            // -- For Software Preselection Mode --
            m_currentSoftwarePreselectionType = HADS.SoftwarePreselectionType.OFF;
            // -- For Image Protect Mode --
            m_currentImageProtectMode = PelraRel.Physics.ImageProtectMode.OFF;
           }

        /// <summary>
        /// Indexes the grid by the enums' integer values; a value outside the grid's range throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void SetCompensatorState(HADS.CompensatorListTypes type,
            HADS.CompensatorListImplementationTypes implementation, bool enabled)
        {
            m_CompensatorState[(int) type, (int) implementation] = enabled;
        }

        /// <summary>
        /// Looks up the mixing route for a frequency: the first segment the lookup table returns,
        /// or else the first flatness band whose inclusive range holds the frequency, or else
        /// DirectConversionBand. Example: with no segments assigned and no bands, any frequency
        /// gives DirectConversionBand.
        /// </summary>
        public HADS.MixFreqBandRouteSelectEnum GetHarmonicMixingBand(double bucketFrequency)
        {
		    HADS.MixFreqBandRouteSelectEnum harmonicMixingBand = HADS.MixFreqBandRouteSelectEnum.DirectConversionBand;
		    IList<HADS.SweepSegmentInfo> segList = 
			    m_SegmentLookupTable.GetSegments(bucketFrequency);
		
		    if ( segList != null && segList.Count > 0 )
		    {
			    harmonicMixingBand = segList[0].MixFreqBandRoute;
		    }
		    else
		    {
			    // the lookup table shouldn't be null, unless it just hasn't been set up properly
			    // we should never actually get in here, but backup just in case there is an
			    // error in the table or the bucket frequency somehow wasn't within span
			    for (int i=0; i < m_FlatnessBands.Count; i++)
			    {
				    HADS.FreqRespBand freqRespBand = m_FlatnessBands[i];
				    if ((bucketFrequency >= freqRespBand.Start) &&
					    (bucketFrequency <= freqRespBand.Stop))
				    {
					    harmonicMixingBand = freqRespBand.MixingBand;
					    break;
				    }
			    }
		    }
		    return harmonicMixingBand;
	    }

        /// <summary>
        /// Finds the first flatness band whose range strictly contains the frequency and forwards
        /// to the route-based overload; a frequency on a band edge or outside every band changes
        /// nothing.
        /// </summary>
        public void SetFlatnessGainPerSegment(double frequency, double flatnessGain, double temperatureCompensation, 
            double paaCompensation, PelraRel.Physics.UserSweepTypeEnum whichSweep)
	    {
		    bool haveFlatnessBand = false;
		    HADS.FreqRespBand freqRespBand = null;
		    // Get the mixing band for the bucket frequency
		    for (int i=0; i < m_FlatnessBands.Count; i++)
		    {
			    freqRespBand = m_FlatnessBands[i];
			    if ((frequency > freqRespBand.Start) &&
				    (frequency < freqRespBand.Stop))
			    {
				    haveFlatnessBand= true;
				    break;
			    }
		    }
		
		    if (haveFlatnessBand)
		    {
			    SetFlatnessGainPerSegment(freqRespBand.MixingBand, frequency, flatnessGain, temperatureCompensation, paaCompensation, whichSweep);
		    }
	    }

        /// <summary>
        /// For each matching segment, keeps the entry with the lowest combined gain, temperature
        /// and PAA compensation, replacing all three together, and separately the highest gain
        /// alone. The -99 route marks a band not yet known and is skipped.
        /// </summary>
        public void SetFlatnessGainPerSegment(HADS.MixFreqBandRouteSelectEnum rfBand, double freq, 
		    double flatnessGain, double temperatureCompensation, double paaCompensation, PelraRel.Physics.UserSweepTypeEnum whichSweep)
	    {
		    // skip the dummy band that marks a band which is not known yet
		    if (rfBand != (HADS.MixFreqBandRouteSelectEnum)(-99))		
		    {
                // Without hardware acceleration, every segment the lookup table returns for the
                // frequency is checked, and all that match route, sweep type and an inclusive
                // frequency range are updated.
                if (m_SegmentLookupTable.HWAccelerationActive == false)
                {
                    IList<HADS.SweepSegmentInfo> segList = m_SegmentLookupTable.GetSegments(freq);
                    if (segList != null)
                    {
                        for (int i = 0; i < segList.Count; i++)
                        {
                            HADS.SweepSegmentInfo sweepSegment = segList[i];
                            if (sweepSegment.MixFreqBandRoute == rfBand &&
                                sweepSegment.UserSweepType == whichSweep &&
                                sweepSegment.StartFreq <= freq &&
                                sweepSegment.StopFreq >= freq)
                            {
                                // Example: stored 3.0 + 0.5 + 0 against new 2.0 + 0.4 + 0 gives
                                // 3.5 > 2.4, so all three stored values are replaced.
                                if (sweepSegment.MinFlatnessLoss + sweepSegment.FlatnessTempComp + sweepSegment.FlatnessPAAComp > flatnessGain + temperatureCompensation + paaCompensation)
                                {
                                    // Never allow flatness gain to have a value for the
                                    // +/- internal attenuator region as it can only be used with a 
                                    // positive mixer conversion loss in high side mixing
                                    if (freq > -10000000 && freq < 10000000)
                                    {
                                        // Once zeroed, the maximum check below also compares
                                        // against 0, so inside this band a stored maximum is only
                                        // raised to 0.
                                        flatnessGain = 0;
                                    }
                                    sweepSegment.MinFlatnessLoss = flatnessGain;
                                    sweepSegment.FlatnessTempComp = temperatureCompensation;
                                    sweepSegment.FlatnessPAAComp = paaCompensation;
                                }

                                if (sweepSegment.MaxFlatnessLoss < flatnessGain)
                                {
                                    // Never allow flatness gain to have a value for the
                                    // +/- internal attenuator region as it can only be used with a 
                                    // positive mixer conversion loss in high side mixing
                                    if (freq > -10000000 && freq < 10000000)
                                    {
                                        flatnessGain = 0;
                                    }
                                    sweepSegment.MaxFlatnessLoss = flatnessGain;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With hardware acceleration the lookup table is bypassed: segments are
                    // scanned in order, the abort handler is polled before each one, and only the
                    // first match is updated. A segment with a list sweep matches on route and
                    // sweep type alone, and no zeroing near 0 Hz is applied on this path.
                    for (int i = 0; i < m_SweepSegments.Count; i++)
                    {
                        // AbortRequested() calls m_AbortHandler.abortRequested()
                        if (AbortRequested())
                        {
                            return;
                        }

                        HADS.SweepSegmentInfo sweepSegment = m_SweepSegments[i];

                        // for hw acceleration, we don't know the list frequencies, so the check
                        // is different
                        bool haveListSweep = (sweepSegment.HWAccListSweep != null) && (sweepSegment.HWAccListSweep.Count > 0);

                        if (sweepSegment.MixFreqBandRoute == rfBand &&
                            sweepSegment.UserSweepType == whichSweep &&
                            ((sweepSegment.StartFreq <= freq && sweepSegment.StopFreq >= freq) || haveListSweep))
                        {
                            if (sweepSegment.MinFlatnessLoss + sweepSegment.FlatnessTempComp + sweepSegment.FlatnessPAAComp > flatnessGain + temperatureCompensation + paaCompensation)
                            {
                                sweepSegment.MinFlatnessLoss = flatnessGain;
                                sweepSegment.FlatnessTempComp = temperatureCompensation;
                                sweepSegment.FlatnessPAAComp = paaCompensation;
                            }

                            if (sweepSegment.MaxFlatnessLoss < flatnessGain)
                            {
                                sweepSegment.MaxFlatnessLoss = flatnessGain;
                            }
                            break;
                        }
                    }

                }
		    }
	    }

        /// <summary>
        /// Form without PAA compensation or sweep type: after finding the band, it updates every
        /// segment on that band's route, whatever the segment's own frequency range.
        /// </summary>
        public void SetFlatnessGainPerSegment(double frequency, double flatnessGain,double temperatureCompensation)
	    {
		    bool haveFlatnessBand = false;
		    HADS.FreqRespBand freqRespBand = null;
		    // Get the mixing band for the bucket frequency
		    for (int i=0; i < m_FlatnessBands.Count; i++)
		    {
			    freqRespBand = m_FlatnessBands[i];
			    if ((frequency > freqRespBand.Start) &&	(frequency < freqRespBand.Stop))
			    {
				    haveFlatnessBand= true;
				    break;
			    }
		    }
		
		    if (haveFlatnessBand)
		    {
			    for (int i=0; i< m_SweepSegments.Count; i++)
			    {
				    HADS.SweepSegmentInfo sweepSegment = m_SweepSegments[i];
				    if (sweepSegment.MixFreqBandRoute == freqRespBand.MixingBand )
				    {
					    if (sweepSegment.MinFlatnessLoss + sweepSegment.FlatnessTempComp > flatnessGain + temperatureCompensation)
					    {
						    sweepSegment.MinFlatnessLoss = flatnessGain;
						    sweepSegment.FlatnessTempComp = temperatureCompensation;
					    }
	
					    if (sweepSegment.MaxFlatnessLoss < flatnessGain)
					    {
						    sweepSegment.MaxFlatnessLoss = flatnessGain;
					    }
				    }
			    }

		    }
	    }
	    /// <summary>
	    /// Turns each segment's maximum minus minimum flatness loss into a variation value.
	    /// Direct-conversion segments with an RF preselector entry report it per filter band to the
	    /// RF preselector parameters; all others report it per mixing route to the noise
	    /// parameters. Example: min 1.2 and max 3.0 give 1.8. Call this after the gain methods have
	    /// filled the segments.
	    /// </summary>
	    public void SetFlatnessVariationPerSegment()
	    {
		    // Calculate Flatness Variation
		    for (int i=0; i< m_SweepSegments.Count; i++)
		    {
			    HADS.SweepSegmentInfo sweepSegment = m_SweepSegments[i];
			    if (sweepSegment.MixFreqBandRoute == HADS.MixFreqBandRouteSelectEnum.DirectConversionBand &&
				    sweepSegment.RFPreselectorSegments.Count > 0)
			    {
				    HADS.RFPreselectorSegment preSelSegment = (HADS.RFPreselectorSegment)sweepSegment.RFPreselectorSegments[0];

				    HADS.RFPreselectorBand band = preSelSegment.Band;

				    double flatnessVariation = sweepSegment.MaxFlatnessLoss - sweepSegment.MinFlatnessLoss;
				    m_RfPreselectorNoiseCorrectionParameters.SetRFPreselFlatnessVariation(band, flatnessVariation);
			    }
			    else
			    {
				    HADS.MixFreqBandRouteSelectEnum mixBand = sweepSegment.MixFreqBandRoute;
				
				    double flatnessVariation = 
					    sweepSegment.MaxFlatnessLoss - sweepSegment.MinFlatnessLoss;
				    m_NoiseCorrectionParameters.SetFlatnessVariation(mixBand, flatnessVariation);
			    }
		    }
	    }

        /// <summary>
        /// Folds one bucket's flatness correction into segments with RF preselector entries.
        /// Inactive ones get min and max set to the gain outright. Active ones take the next filter
        /// band in order; the first whose range strictly contains the bucket frequency widens its
        /// min and max, tags the bucket with that filter band and ends the scan.
        /// </summary>
        public void SetRfPreselectorMinMaxGainPerFilter(HADS.DataBucket currentBucket)
        {
            double gain = currentBucket.FlatnessCorrection;
            double freq = currentBucket.Frequency;
            int filterBandIndex = 0;

            for (int i = 0; i < m_SweepSegments.Count; i++)
            {
                HADS.SweepSegmentInfo sweepSegment = m_SweepSegments[i];
                if (sweepSegment.RFPreselectorSegments.Count > 0)
                {
                    HADS.RFPreselectorSegment preselSegment = (HADS.RFPreselectorSegment)sweepSegment.RFPreselectorSegments[0];

                    if (preselSegment.RFPreselectorActive == false)
                    {
                        sweepSegment.MinFlatnessLoss = gain;
                        sweepSegment.MaxFlatnessLoss = gain;
                    }
                    else
                    {
                        // filterBandIndex advances only for active segments, so the k-th active
                        // segment pairs with the k-th filter band entry.
                        HADS.RFPreselFreqRespBand rbband = (HADS.RFPreselFreqRespBand)m_RfPreselectorFlatnessFilterBands[filterBandIndex++];

                        if (freq > rbband.FreqRespBand.Start && freq < rbband.FreqRespBand.Stop)
                        {
                            if (sweepSegment.MinFlatnessLoss > gain)
                            {
                                sweepSegment.MinFlatnessLoss = gain;
                            }
                            if (sweepSegment.MaxFlatnessLoss < gain)
                            {
                                sweepSegment.MaxFlatnessLoss = gain;
                            }

                            currentBucket.RfPreselFilterBand = rbband.FilterBand;
                            break;
                        }

                        // In Time mode the first active segment reached is used even when the
                        // frequency falls outside its filter band's range.
                        if (SweptMode == PelraRel.Physics.AcquisitionType.Time)
                        {
                            if (sweepSegment.MinFlatnessLoss > gain)
                            {
                                sweepSegment.MinFlatnessLoss = gain;
                            }
                            if (sweepSegment.MaxFlatnessLoss < gain)
                            {
                                sweepSegment.MaxFlatnessLoss = gain;
                            }

                            currentBucket.RfPreselFilterBand = rbband.FilterBand;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Acts only in FFTCoupledCalculated mode: the first active RF preselector segment widens
        /// its min and max with the bucket's gain and tags the bucket with its filter band. In any
        /// other mode nothing changes.
        /// </summary>
        public void SetRfPreselectorFilterForDirectConversion(HADS.DataBucket currentBucket)
        {
            double gain = currentBucket.FlatnessCorrection;
            int filterBandIndex = 0;

            for (int i = 0; i < m_SweepSegments.Count; i++)
            {
                HADS.SweepSegmentInfo sweepSegment = m_SweepSegments[i];
                if (sweepSegment.RFPreselectorSegments.Count > 0)
                {
                    HADS.RFPreselectorSegment preselSegment = (HADS.RFPreselectorSegment)sweepSegment.RFPreselectorSegments[0];

                    if (preselSegment.RFPreselectorActive == true)
                    {
                        HADS.RFPreselFreqRespBand rbband = (HADS.RFPreselFreqRespBand)m_RfPreselectorFlatnessFilterBands[filterBandIndex++];

                        if (SweptMode == PelraRel.Physics.AcquisitionType.FFTCoupledCalculated)
                        {
                            if (sweepSegment.MinFlatnessLoss > gain)
                            {
                                sweepSegment.MinFlatnessLoss = gain;
                            }
                            if (sweepSegment.MaxFlatnessLoss < gain)
                            {
                                sweepSegment.MaxFlatnessLoss = gain;
                            }

                            currentBucket.RfPreselFilterBand = rbband.FilterBand;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Zeroes min and max flatness loss on every segment; the temperature and PAA compensation
        /// values are left as they were.
        /// </summary>
        public void FlatnessLossPerSegmentNotValid()
        {
            for (int i = 0; i < m_SweepSegments.Count; i++)
            {
                m_SweepSegments[i].MinFlatnessLoss = 0;
                m_SweepSegments[i].MaxFlatnessLoss = 0;
            }
        }
	
	    /// <summary>
	    /// Defaults to HIGH_SIDE and -1; a valid index with a non-null segment gives that segment's
	    /// sweep type and 0.
	    /// </summary>
	    private void GetMixModeAndIFFreq(int index, HADS.MixFreqBandRouteSelectEnum band, 
		    out PelraRel.Physics.UserSweepTypeEnum mixingMode, out int ifFreq)
	    {
            mixingMode = PelraRel.Physics.UserSweepTypeEnum.HIGH_SIDE;
            ifFreq = -1;
		
		    if (m_SweepSegments != null &&
			    index < m_SweepSegments.Count &&
			    m_SweepSegments[index] != null)
		    {
			    mixingMode = m_SweepSegments[index].UserSweepType;
			    ifFreq = 0;			
		    }
	    }

        /// <summary>
        /// Returns false when no handler is set, so the accelerated gain update then always runs to
        /// completion.
        /// </summary>
        public bool AbortRequested()
        {
            if (m_AbortHandler != null)
            {
                return m_AbortHandler.abortRequested();
            }
            return false;
        }
    }
}
